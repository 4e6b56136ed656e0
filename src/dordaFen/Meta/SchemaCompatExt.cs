using System.Collections.Generic;

namespace dordaFen.Meta {
	public static class SchemaCompatExt {

		// convert a list of T1, each of which implements T2 into a list of T2
		public static List<T2> ConvertList<T1, T2>(IEnumerable<T1> list) where T1 : T2 {
			// Null in gives null out. Otherwise it always returns a new list with the same items
			// in the same order.
			if (list == null) return null;
			List<T2> ret = new List<T2>();
			foreach (var item in list)
				ret.Add(item);
			return ret;
		}
	}
}
