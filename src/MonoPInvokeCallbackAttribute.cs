/*
 * An attribute that takes a Type argument but stores nothing from it.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute( Type type )
	{}
}
