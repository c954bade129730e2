// Stand-in for the Boo language runtime, which no registry serves: only the op_Addition that
// MiPosicion.Start calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string texto, object valor)
		{
			return texto + valor;
		}
	}
}
