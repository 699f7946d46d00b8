using System;

namespace needle.Services.CG.Public
{
	/// <summary>
	/// Base of a class with one shared instance, made on first use of Default.
	/// </summary>
	public abstract class SingletonBase<T> where T : class, new()
	{
		static readonly Lazy<T> _default = new Lazy<T>(() => new T());

		public static T Default
		{
			get { return _default.Value; }
		}
	}
}
