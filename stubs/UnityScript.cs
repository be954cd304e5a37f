// Stand-in for the UnityScript runtime (UnityScript.Lang) that UnityScript-compiled scripts call:
// member reads and method calls by name, and write-back of changed struct copies.
using System;
using System.Linq;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public class ValueTypeChange { }

		public class MemberValueTypeChange : ValueTypeChange
		{
			public readonly object alvo, valor;
			public readonly string membro;
			public MemberValueTypeChange(object alvo, string membro, object valor) { this.alvo = alvo; this.membro = membro; this.valor = valor; }
		}

		public static object GetProperty(object alvo, string nome)
		{
			MemberInfo m = alvo.GetType().GetMember(nome, BindingFlags.Public | BindingFlags.Instance)[0];
			return m is FieldInfo f ? f.GetValue(alvo) : ((PropertyInfo)m).GetValue(alvo);
		}

		public static object Invoke(object alvo, string nome, object[] args, Type tipo_script)
		{
			// Picks the first public method with the same argument count whatever the argument
			// types, where the real runtime resolves overloads by type.
			MethodInfo m = alvo.GetType().GetMethods().First(x => x.Name == nome && x.GetParameters().Length == args.Length);
			return m.Invoke(alvo, m.GetParameters().Select((p, i) => RuntimeServices.Coerce(args[i], p.ParameterType)).ToArray());
		}

		public static void PropagateValueTypeChanges(ValueTypeChange[] mudancas)
		{
			foreach (MemberValueTypeChange m in mudancas) RuntimeServices.SetProperty(m.alvo, m.membro, m.valor);
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string texto) => int.Parse(texto);
	}
}
