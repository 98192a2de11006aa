using System;
using System.Collections.Generic;

/// <summary>
/// Zip of Solleren.Extensions for the files that also use System.Linq. Unity's .NET 3.5 has no
/// Enumerable.Zip, so there the call finds only Solleren's; here both namespaces offer one, and this
/// class, in the global namespace, is found before either.
/// </summary>
public static class ZipExtensions
{
	public static IEnumerable<V> Zip<T, U, V>(this IEnumerable<T> list1, IEnumerable<U> list2, Func<T, U, V> selector)
	{
		return Solleren.Extensions.IEnumerableExtensions.Zip(list1, list2, selector);
	}
}
