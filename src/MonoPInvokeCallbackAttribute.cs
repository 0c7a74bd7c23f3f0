/*
 * Attribute taking a Type; its constructor keeps nothing from it.
 */
using System;
public sealed class MonoPInvokeCallbackAttribute: Attribute {
	public MonoPInvokeCallbackAttribute(Type type) {}
}
