// Stand-in for the Boo runtime (Boo.Lang.Runtime) that UnityScript-compiled scripts call: member
// access by name through reflection, converting numbers to the member's type.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// On a boxed struct the box itself is changed.
		public static void SetProperty(object alvo, string nome, object valor)
		{
			MemberInfo m = alvo.GetType().GetMember(nome, BindingFlags.Public | BindingFlags.Instance)[0];
			if (m is FieldInfo f) f.SetValue(alvo, Coerce(valor, f.FieldType));
			else ((PropertyInfo)m).SetValue(alvo, Coerce(valor, ((PropertyInfo)m).PropertyType));
		}

		public static int UnboxInt32(object valor) => Convert.ToInt32(valor);
		public static float UnboxSingle(object valor) => Convert.ToSingle(valor);

		public static object Coerce(object valor, Type tipo) =>
			valor == null || tipo.IsInstanceOfType(valor) ? valor : Convert.ChangeType(valor, tipo);

		public static bool EqualityOperator(object a, object b) =>
			a is IConvertible && b is IConvertible && !(a is string) ? Convert.ToDouble(a) == Convert.ToDouble(b) : Equals(a, b);
	}
}
