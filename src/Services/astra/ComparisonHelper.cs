using System;

namespace needle.Services.astra.Collections
{
	/// <summary>
	/// Predicates for queries over items of type T.
	/// </summary>
	public static class ComparisonHelper<T>
	{
		static readonly Predicate<T> defaultPredicate = item => item != null;

		/// <summary>
		/// Accepts every non-null item.
		/// </summary>
		public static Predicate<T> DefaultPredicate
		{
			get { return defaultPredicate; }
		}
	}
}
