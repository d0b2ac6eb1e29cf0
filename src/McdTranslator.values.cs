namespace McdTranslator {

using System;
using Mpl.Run;

public class values {

	// Referenced values

	public static object toAutomationScaledFn;
	public static object fromAutomationScaledFn;
	public static object withDimensionlessFn;
	public static object scaleFromSIPairFn;
	public static object toAutomationPairFn;
	public static Delegate compareWithPivotFn;
	public static Delegate notCompareWithPivotFn;
	public static object snd293;
	public static Delegate compareFirstsFn;
	public static object one_;
	public static object uninitialized_;
	public static object default_;
	public static object getcol295;
	public static object op_matcol;
	public static object mkRange3296;
	public static object op_range3;
	public static object mkRange2297;
	public static object op_range2;

	// Static constructor

	static values(){
		toAutomationScaledFn = new StaticFunction((F<object,object>)toAutomationScaled, 1);
		fromAutomationScaledFn = new StaticFunction((F<object,object>)fromAutomationScaled, 1);
		withDimensionlessFn = new StaticFunction((F<object,object>)withDimensionless, 1);
		scaleFromSIPairFn = new StaticFunction((F<object,object>)scaleFromSIPair, 1);
		toAutomationPairFn = new StaticFunction((F<object,object>)toAutomationPair, 1);
		compareWithPivotFn = new F<object,object[],object>(compareWithPivot);
		notCompareWithPivotFn = new F<object,object[],object>(notCompareWithPivot);
		snd293 = new StaticFunction((F<object,object>)McdRun.values.snd,1);
		compareFirstsFn = new F<object,object,object,object>(compareFirsts);
		getcol295 = new StaticFunction((F<object,object,object>)McdRun.values.getcol,2);
		mkRange3296 = new StaticFunction((F<object,object,object,object>)McdRun.values.mkRange3,3);
		mkRange2297 = new StaticFunction((F<object,object,object>)McdRun.values.mkRange2,2);
		// This must run after the function objects above are built, because the op_ aliases copy
		// them. Run earlier, the aliases would be null.
		Update();
	}

	// Definition of all the global values

	public static void Update(){
		one_ = Mcd.NumVal.One;
		uninitialized_ = Mcd.NumVal.Zero;
		default_ = new Mcd.MatVal(0).Fix();
		op_matcol = getcol295;
		op_range3 = mkRange3296;
		op_range2 = mkRange2297;
	}

	// Translations of all the functions

	public static object tuple_to_matrix18(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix17(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix16(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix15(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix14(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix13(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix12(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix11(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix10(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix9(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix8(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix7(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix6(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix5(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix4(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix3(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix2(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	/// <summary>
	/// A one-element tuple is returned as it is, not wrapped in a matrix.
	/// </summary>
	public static object tuple_to_matrix1(object s){
		return s;
	}
	/// <summary>
	/// Marks the matrix in place and returns the same instance.
	/// </summary>
	public static object set_IsRange(object s){
		((Mcd.MatVal)s).IsRange =
			(Mpl.True)Mpl.True.singleton;
		return s;
	}
	public static object range_first(object s){
		return (Mcd.NumVal)new Mcd.NumVal
			(McdRun.values.range_initial(s));
	}
	/// <summary>
	/// Always throws, so the object return type exists only for use in expressions.
	/// </summary>
	public static object error2(object s, int t, int u){
		throw new Mpl.Run.AppException((string)s, (uint)u,
			(uint)t);
	}
	/// <summary>
	/// Error with both position arguments zero.
	/// </summary>
	public static object error0(object s){
		return error2(s, 0, 0);
	}
	/// <summary>
	/// Sends a message to the host. The payload is a vector of the tag u followed by the items of
	/// list v.
	/// </summary>
	public static object notify(int s, int t, int u, object v){
		return Mathcad.Components.Exports.SendMessage(s, t, (object[])(object)
			McdRun.values.vector((
			object)new Mpl.__ne7ac0786668e0ff0f02b62bd((object)
			u, v)));
	}
	/// <summary>
	/// Kind 8. The value is passed through, so this can wrap an expression without changing its
	/// result.
	/// </summary>
	public static object numericcb(int s, int t, object u){
		notify(s, 8, t, new Mpl.__ne7ac0786668e0ff0f02b62bd(u, (
			object)null));
		return u;
	}
	public static object pausecb(int s, int t, object u){
		return notify(s, 7, t, new Mpl.__ne7ac0786668e0ff0f02b62bd(
			u, (object)null));
	}
	public static object tracecb(int s, int t, object u){
		return notify(s, 6, t, new Mpl.__ne7ac0786668e0ff0f02b62bd(
			u, (object)null));
	}
	public static object plotcb(int s, int t, object u){
		return notify(s, 5, t, new Mpl.__ne7ac0786668e0ff0f02b62bd(
			u, (object)null));
	}
	/// <summary>
	/// Kind 4. The payload is an integer, boxed before sending.
	/// </summary>
	public static object solvecb(int s, int t, int u){
		return notify(s, 4, t, new Mpl.__ne7ac0786668e0ff0f02b62bd((
			object)u, (object)null));
	}
	public static object integralcb(int s, int t, object u){
		return notify(s, 3, t, new Mpl.__ne7ac0786668e0ff0f02b62bd(
			u, (object)null));
	}
	/// <summary>
	/// Kind 2. Like the numeric callback, it returns the value, not the host's reply.
	/// </summary>
	public static object symboliccb(int s, int t, object u){
		notify(s, 2, t, new Mpl.__ne7ac0786668e0ff0f02b62bd(u, (
			object)null));
		return u;
	}
	public static object result(object s, object t){
		return Mathcad.Automation.ValueFactory
			.ToAutomation((object)Mcd.NumVal.NotNoValue(s),
			(string)t);
	}

	/// <summary>
	/// Throws if s is not a boxed int.
	/// </summary>
	public static int unbox(object s){ int t = (int)s; return t; }

	/// <summary>
	/// Calls a worksheet component whose inputs are (value, unit) pairs. Each value is scaled from
	/// SI into its unit before the call, and each result is scaled back to SI using its own
	/// signature.
	/// </summary>
	public static object mc_eval_component_dimless_(object s, int t, int u,
		object v){
		object aa = Mathcad.Components.Exports.EvalComponent(
			(string)s, t, u, (object[])(object)McdRun.values.vector(
			(object)McdRun.values.map(toAutomationScaledFn,v)));
		object w;
		object ab;
		// A null reply from the component gives a null result, and the mapping step is skipped.
		if (aa == null) ab = null;
		else {
			w = aa; ab = McdRun.values.map(fromAutomationScaledFn,
				(object)McdRun.values.vfrom(w));
		}
		object x;
		Mpl.__ne7ac0786668e0ff0f02b62bd y;
		object ae;
		// A reply holding exactly one item, where the tail is null, returns that item bare. Two or
		// more items are packed into a vector.
		if (ab == null) ae = null;
		else {
			x = ab; object ac = x; if (x != null) {
			y = (Mpl.__ne7ac0786668e0ff0f02b62bd)ac;
			if (y.Field2 == null) ae = y.Field1; else
				ae = listToVector(x); } else {
			ae = listToVector(x); } }
		object z = ae; return z;
	}

	/// <summary>
	/// The pair is (value in SI, unit string). The value is scaled into that unit and wrapped with
	/// the same unit as its signature.
	/// </summary>
	public static object toAutomationScaled(object s){
		object[] t = (object[])s;
		return result(Mcd.Utilities.ScaleFromSI(t[0],
			(string)t[1]), t[1]);
	}

	public static object listToVector(object s){
		return McdRun.values.init_vector(unbox((object)
			McdRun.values.length(s)), s);
	}

	/// <summary>
	/// The inverse of toAutomationScaled. It reads the unit from the value's own signature.
	/// </summary>
	public static object fromAutomationScaled(object s){
		return Mcd.Utilities.ScaleToSI((object)Mathcad.Automation
			.ValueFactory.FromAutomation(s), ((
			Mathcad.Automation.Value)s).Signature);
	}

	/// <summary>
	/// Inputs are scaled from SI and passed through the graphics preprocessor. The outputs are then
	/// tagged "Value{}", so the component call treats them as dimensionless and does not scale them
	/// a second time.
	/// </summary>
	public static object mc_eval_3dplot_(object s, int t, int u, object v){
		return mc_eval_component_dimless_(s, t, u, (object)
			McdRun.values.map(withDimensionlessFn, (object)McdRun.values.vfrom(
			(object)(object[])Efi.Graphics.ProcessInputs(u,
			(object[])(object)McdRun.values.vector(
			(object)McdRun.values.map(scaleFromSIPairFn,v))))));
	}

	/// <summary>
	/// Pairs a value with the dimensionless signature "Value{}".
	/// </summary>
	public static object withDimensionless(object s){
		return new object[] {s, "Value{}"};
	}

	public static object scaleFromSIPair(object s){
		object[] t = (object[])s;
		return Mcd.Utilities.ScaleFromSI(t[0],
			(string)t[1]);
	}

	public static object mc_eval_component_(object s, int t, int u, object v){
		return Mathcad.Components.Exports.EvalComponent((string)s, t, u,
			(object[])(object)McdRun.values.vector((object)
			McdRun.values.map(toAutomationPairFn,v)));
	}

	public static object toAutomationPair(object s){
		object[] t = (object[])s;
		return result(t[0], t[1]);
	}

	public static object getAt(object s, int t){
		return ((System.Array)s).GetValue(t);
	}

	public static object cons(object s, object t){
		return new Mpl.__ne7ac0786668e0ff0f02b62bd((object)s, (object)
			t);
	}

	public static object remove_duplicates(object s){
		object u = s;
		if (s == null) return null;
		else {
		Mpl.__ne7ac0786668e0ff0f02b62bd t =
			(Mpl.__ne7ac0786668e0ff0f02b62bd)u;
		return new Mpl.__ne7ac0786668e0ff0f02b62bd((object)t.Field1, removeRepeats(
			(object)t.Field1, (object)t.Field2)); }
	}

	/// <summary>
	/// Keeps only the first element of each run of equal neighbours, because each element is
	/// compared with the last kept one. For 1,1,2,1 the result is 1,2,1, so input must be sorted
	/// for every duplicate to go.
	/// </summary>
	public static object removeRepeats(object s, object t){
		object v = t;
		if (t == null) return null;
		else {
		Mpl.__ne7ac0786668e0ff0f02b62bd u =
			(Mpl.__ne7ac0786668e0ff0f02b62bd)v;
		if (Mpl.Run.Primitive.with_bool((object)
			McdRun.values.op_eq(s, (object)u.Field1)) != null) {
			return removeRepeats(s, (object)u.Field2);
		}
		return new Mpl.__ne7ac0786668e0ff0f02b62bd((object)u.Field1, removeRepeats((
			object)u.Field1, (object)u.Field2)); }
	}

	public static object ttrd(object s){
		object[] t = (object[])s;
		return t[2];
	}

	public static object tsnd(object s){
		object[] t = (object[])s;
		return t[1];
	}

	public static object tfst(object s){
		object[] t = (object[])s;
		return t[0];
	}

	/// <summary>
	/// Zero-based index into a cons list. It throws a pattern match exception when the list is
	/// shorter than s+1.
	/// </summary>
	public static object nth(int s, object t){ int w = s;
		if (s==0){ object x = t;
		if (t!=null){ Mpl.__ne7ac0786668e0ff0f02b62bd u =
			(Mpl.__ne7ac0786668e0ff0f02b62bd)x;
		return u.Field1; } else throw new Mpl.Run.AppException(
			"pattern match exception"); } else { object y = t;
		if (t!=null){ Mpl.__ne7ac0786668e0ff0f02b62bd v =
			(Mpl.__ne7ac0786668e0ff0f02b62bd)y;
		return nth(s - 1, (object)v.Field2); }
		throw new Mpl.Run.AppException("pattern match exception"); }
	}

	public static object list2vec(object s){
		int t = (int)(object)McdRun.values.length(s);
		return McdRun.values.init_vector(t, s);
	}

	/// <summary>
	/// Quicksort on a cons list, with the head as pivot. Elements for which s(element, pivot) is
	/// true go before the pivot and all others go after it. An empty list gives null. Recursion
	/// depth grows with list length when the input is already ordered.
	/// </summary>
	public static object sort_list(object s, object t){
		object x = t; if (t!=null){ Mpl.__ne7ac0786668e0ff0f02b62bd u =
			(Mpl.__ne7ac0786668e0ff0f02b62bd)x; object[] v =
			new object[] {(object)s, (object)u.Field1}; object[] w =
			new object[] {(object)s, (object)u.Field1}; return
			McdRun.values.__ncfc0c0607a3380f7975346b3((object)
			sort_list(s, (object)McdRun.values.filter(
			(object)new Mpl.Run.Fn_clo<object[]>(compareWithPivotFn,v,2), (
			object)u.Field2)), (object)new Mpl.__ne7ac0786668e0ff0f02b62bd((
			object)u.Field1, (object)sort_list(s, (object)
			McdRun.values.filter((object)new Mpl.Run.Fn_clo<object[]>(notCompareWithPivotFn,w,2)
			, (object)u.Field2)))); }
		return null;
	}

	public static object compareWithPivot(object[] s, object t){ object u = s[0];
		return ((Mpl.Run.Function)u).Call_2<object,object,object>(t, s[1]);
	}

	public static object notCompareWithPivot(object[] s, object t){ object u = s[0];
		return McdRun.values.@not(((Mpl.Run.Function)u). Call_2<
		object,object,object>(t, s[1]));
	}

	/// <summary>
	/// Zips keys t with values u, sorts the pairs by key using comparer s, and returns only the
	/// values. For keys 3,1 and values a,b the result is b,a.
	/// </summary>
	public static object
		sort_by_indices
		(object s, object t, object u){
		object v = s; return McdRun.values.map(snd293, sort_list(
		new Mpl.Run.Fn_clo<object>(compareFirstsFn,v,3), ((Mpl.Run.Function)
		(object)McdRun.values.zip).Call_2<object,object,object>(t,
		u)));
	}

	public static object compareFirsts(object s, object t, object u){ object[] v =
		(object[])t; object[] w = (object[])u; object x = s;
		return ((Mpl.Run.Function)x).Call_2<object,object,object>(v[0],
		w[0]);
	}

	/// <summary>
	/// Fixes matrices. Every other value is returned unchanged.
	/// </summary>
	public static object fix(object s){ Mcd.MatVal u = s as Mcd.MatVal; if
		(s is Mcd.MatVal){ object t = u; return ((Mcd.MatVal)t).Fix(); }
		else return s;
	}

	/// <summary>
	/// Converts s to an int and adds t. For example, s=2 and t=1 gives 3.
	/// </summary>
	public static int inc(object s, int t){
		return Mcd.NumVal.asInt(s) + t;
	}

	/// <summary>
	/// An existing matrix is fixed before the element is set. Otherwise a new one is sized one past
	/// each index so that (t,u) fits. For example, t=2 and u=3 gives a 3x4 matrix.
	/// </summary>
	public static object
		init_matrix_2
		(object s, object t, object u, object v){ Mcd.MatVal y = s as
		Mcd.MatVal; object w; Mcd.MatVal z; if (s is Mcd.MatVal){ w = y;
		z = ((Mcd.MatVal)w).Fix(); } else { z = new Mcd.MatVal(inc(t,
		1), inc(u, 1)); } object x = z; return
		McdRun.values.set___nd4735e3a265e16eee03f5971(x, t, u, v);
	}

	/// <summary>
	/// Same rule as the two-index form. Index 4 on a non-matrix creates a 5-element matrix.
	/// </summary>
	public static object
		init_matrix_1
		(object s, object t, object u){ Mcd.MatVal x = s as Mcd.MatVal;
		object v; Mcd.MatVal y; if (s is Mcd.MatVal){ v = x; y =
		((Mcd.MatVal)v).Fix(); } else { y = new Mcd.MatVal(inc(t, 1)); }
		object w = y; return
		McdRun.values.set___n6b86b273ff34fce19d6b804e(w, t, u);
	}

	public static object tuple_to_matrix30(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix29(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix28(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix27(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix26(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix25(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix24(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix23(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix22(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix21(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix20(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	public static object tuple_to_matrix19(object s){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])s);
	}
	/// <summary>
	/// Range with integer-checked ends. The numbers 2 and 3 are passed to the check together with
	/// each operand.
	/// </summary>
	public static object op_range2_i(object s, object t){
		return McdRun.values.range2((double)McdRun.values.as_i4_a(2,
			s), (double)McdRun.values.as_i4_a(3, t));
	}
	/// <summary>
	/// The fraction takes the sign of the whole part. Whole part -2 with fraction 1/2 gives -2.5,
	/// not -1.5. A whole part of zero adds the fraction.
	/// </summary>
	public static object op_mixednum(object s, object t, object u){
		if (McdRun.values.lt_b(s, (object)Mcd.NumVal.Zero) !=
			null) { return Efi.Core.sub(s, (object)Efi.Matrix.div(t,
			u)); } return Efi.Core.@add(s, (object)Efi.Matrix.div(t,
			u));
	}
	/// <summary>
	/// Always returns the first argument.
	/// </summary>
	public static object unify(object s, object t){
		return s;
	}

} // End of class values

} // End of namespace McdTranslator
