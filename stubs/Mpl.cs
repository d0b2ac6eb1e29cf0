// Stand-in for the runtime that translated worksheet code runs on: cons cells, the boolean true,
// function values and closures, and the worksheet error.
using System;
using System.Reflection;

namespace Mpl {

/// <summary>A cons cell: Field1 is the head, Field2 the tail; the empty list is null.</summary>
public class __ne7ac0786668e0ff0f02b62bd {
	public readonly object Field1, Field2;
	public __ne7ac0786668e0ff0f02b62bd(object head, object tail){ Field1 = head; Field2 = tail; }
}

/// <summary>The runtime's true; false is null.</summary>
public class True {
	public static readonly True singleton = new True();
}

}

namespace Mpl.Run {

public delegate R F<R,A>(A a);
public delegate R F<R,A,B>(A a, B b);
public delegate R F<R,A,B,C>(A a, B b, C c);

/// <summary>A function value: a delegate called with the bound values first, then the call's arguments.</summary>
public class Function {
	readonly Delegate fn;
	readonly object[] bound;
	protected Function(Delegate fn, object[] bound){ this.fn = fn; this.bound = bound; }
	public object Invoke(params object[] args){
		return fn.Method.Invoke(fn.Target, BindingFlags.DoNotWrapExceptions, null,
			[.. bound, .. args], null);
	}
	public R Call_2<R,A,B>(A a, B b){ return (R)Invoke(a, b); }
}

public class StaticFunction : Function {
	public StaticFunction(Delegate fn, int arity) : base(fn, []) {}
}

/// <summary>A closure: env is passed to the delegate before the call's arguments.</summary>
public class Fn_clo<T> : Function {
	public Fn_clo(Delegate fn, T env, int arity) : base(fn, [env]) {}
}

/// <summary>The worksheet error, with the two positions it was raised with.</summary>
public class AppException : Exception {
	public readonly uint First, Second;
	public AppException(string message) : base(message) {}
	public AppException(string message, uint first, uint second) : base(message){ First = first; Second = second; }
}

public static class Primitive {
	public static object with_bool(object b){ return (bool)b ? True.singleton : null; }
}

}
