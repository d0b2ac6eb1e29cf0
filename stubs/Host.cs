// Stand-in for the host program that loads translated worksheets, which is not rebuilt: its
// automation values, a table of worksheet components that a caller fills, and a log of the
// messages sent to it. Namespaces as the translated code names them.
using System;
using System.Collections.Generic;

namespace Mathcad.Automation {

/// <summary>A value handed to the host, with its signature such as "Value{mm}".</summary>
public class Value {
	internal readonly object held;
	public readonly string Signature;
	internal Value(object held, string signature){ this.held = held; Signature = signature; }
}

public static class ValueFactory {
	public static Value ToAutomation(object v, string signature){ return new Value(v, signature); }
	public static object FromAutomation(object value){ return ((Value)value).held; }
}

}

namespace Mathcad.Components {

public static class Exports {
	/// <summary>The worksheet components by name: each takes input Values to output Values.</summary>
	public static readonly Dictionary<string, Func<object[], object[]>> Registry = new();
	/// <summary>Each message sent to the host, in order.</summary>
	public static readonly List<(int Sender, int Kind, object[] Payload)> Messages = new();

	/// <summary>The outputs of the named component, or null when there is none of that name.</summary>
	public static object EvalComponent(string name, int t, int u, object[] inputs){
		return Registry.TryGetValue(name, out var component) ? component(inputs) : null;
	}
	public static object SendMessage(int s, int kind, object[] payload){
		Messages.Add((s, kind, payload));
		return null;
	}
}

}
