// Stand-in for the runtime's helpers on lists (cons cells, null the empty list), vectors, ranges
// and matrices that translated worksheet code calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Mcd;
using Mpl.Run;
using Cell = Mpl.__ne7ac0786668e0ff0f02b62bd;

namespace McdRun {

public static class values {

	static IEnumerable<object> items(object list){
		for (var c = (Cell)list; c != null; c = (Cell)c.Field2) yield return c.Field1;
	}
	static object build(IEnumerable<object> xs, object tail = null){
		foreach (var x in xs.Reverse()) tail = new Cell(x, tail);
		return tail;
	}
	static double num(object v){ return ((NumVal)v).Value; }

	public static int length(object list){ return items(list).Count(); }
	public static object map(object fn, object list){
		return build(items(list).Select(x => ((Function)fn).Invoke(x)));
	}
	/// <summary>The items, in order, for which pred is not null.</summary>
	public static object filter(object pred, object list){
		return build(items(list).Where(x => ((Function)pred).Invoke(x) != null));
	}
	/// <summary>List a followed by list b.</summary>
	public static object __ncfc0c0607a3380f7975346b3(object a, object b){ return build(items(a), b); }
	/// <summary>Two lists to a list of pairs.</summary>
	public static readonly object zip = new StaticFunction((F<object,object,object>)((a, b) =>
		build(items(a).Zip(items(b), (x, y) => (object)new object[] {x, y}))), 2);
	public static object snd(object pair){ return ((object[])pair)[1]; }
	public static object @not(object b){ return b == null ? Mpl.True.singleton : null; }

	public static object[] vector(object list){ return items(list).ToArray(); }
	public static object vfrom(object v){ return build((object[])v); }
	/// <summary>A column of the list's first n items.</summary>
	public static object init_vector(int n, object list){ return new MatVal(items(list).Take(n).ToArray()); }

	public static bool op_eq(object a, object b){ return num(a) == num(b); }
	public static object lt_b(object a, object b){ return num(a) < num(b) ? Mpl.True.singleton : null; }

	/// <summary>a, a + step, ... up to end, as a column marked as a range.</summary>
	static object range(double a, double step, double end){
		var m = new MatVal(Math.Max(0, (int)Math.Floor((end - a) / step + 1e-9) + 1));
		for (int i = 0; i < m.Rows; i++) m.Items[i, 0] = new NumVal(a + i * step);
		m.IsRange = Mpl.True.singleton;
		return m;
	}
	public static object range2(double a, double b){ return range(a, b < a ? -1 : 1, b); }
	public static object mkRange2(object a, object b){ return range2(num(a), num(b)); }
	public static object mkRange3(object a, object b, object c){ return range(num(a), num(b) - num(a), num(c)); }
	public static double range_initial(object r){ return num(((MatVal)r).Items[0, 0]); }
	/// <summary>v as an int; throws naming the argument's position when v is not whole.</summary>
	public static int as_i4_a(int position, object v){
		double d = num(v);
		if (d != Math.Floor(d)) throw new AppException("argument " + position + " must be a whole number");
		return (int)d;
	}

	public static object getcol(object m, object j){
		var a = (MatVal)m; int c = NumVal.asInt(j);
		var col = new MatVal(a.Rows);
		for (int i = 0; i < a.Rows; i++) col.Items[i, 0] = a.Items[i, c];
		return col;
	}
	/// <summary>Sets element (i, j), zero-based, first enlarging m with zeros when it lies past the end.</summary>
	public static object set___nd4735e3a265e16eee03f5971(object m, object i, object j, object v){
		var a = (MatVal)m; int r = NumVal.asInt(i), c = NumVal.asInt(j);
		if (r >= a.Rows || c >= a.Cols) a.Items = a.Resized(Math.Max(r + 1, a.Rows), Math.Max(c + 1, a.Cols)).Items;
		a.Items[r, c] = v;
		return m;
	}
	public static object set___n6b86b273ff34fce19d6b804e(object m, object i, object v){
		return set___nd4735e3a265e16eee03f5971(m, i, NumVal.Zero, v);
	}
}

}
