// Stand-in for the Boo runtime (Boo.Lang): only the index call that RotateNormalsB makes.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// A negative index counts from the end of the array.
		/// </summary>
		public static int NormalizeArrayIndex(Array a_array, int a_index)
		{
			return a_index < 0 ? a_index + a_array.Length : a_index;
		}
	}
}
