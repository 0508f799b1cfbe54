// Stand-in for Boo's RuntimeServices: the operators that compiled UnityScript calls.
namespace Boo.Lang.Runtime
{
	public class RuntimeServices
	{
		public static string op_Addition(string left, object right)
		{
			return left + right;
		}

		public static object InvokeBinaryOperator(string operatorName, object left, object right)
		{
			return typeof(RuntimeServices).GetMethod(operatorName).Invoke(null, new object[] { left, right });
		}
	}
}
