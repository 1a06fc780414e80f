// Stand-in for Boo.Lang and UnityScript.Lang, the runtimes of Unity's decompiled UnityScript: only
// the generator base that the routine classes derive from, and the UnityScript.Lang namespace.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	[Serializable]
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
	}
}
