/*
 * Declares a parameterless void delegate and extension helpers that start it asynchronously, with
 * or without a callback, always passing a null state object.
 */
using System;
using Boo.Lang;

namespace CompilerGenerated
{
	public delegate void ex();
}

public sealed class CompilerGeneratedExtensions
{
	[ExtensionAttribute]
	public static IAsyncResult BeginInvoke(CompilerGenerated.ex self, AsyncCallback callback)
	{
		return self.BeginInvoke(callback, null);
	}
	[ExtensionAttribute]
	public static IAsyncResult BeginInvoke(CompilerGenerated.ex self)
	{
		return self.BeginInvoke(null, null);
	}
}
