/*
 * Runtime helpers for translated worksheet code. They hold function-object wrappers and global
 * constants, build matrices from tuples, raise positioned errors, and forward callback
 * notifications to the host. They also evaluate components by converting inputs to and from
 * automation values with SI scaling, and provide cons-list utilities and matrix initialisers. The
 * static constructor wraps methods as function objects first and then calls Update, which copies
 * some of those wrappers into the operator fields. Component evaluation maps inputs through
 * toAutomationScaled, sends them as a vector, maps the reply back through fromAutomationScaled,
 * and unwraps a single output.
 */
namespace McdTranslator {

using System;
using Mpl.Run;
using Cell = Mpl.__ne7ac0786668e0ff0f02b62bd;

public class values {

	// Referenced values

	public static object toAutomationScaledFn;
	public static object fromAutomationScaledFn;
	public static object withDimensionlessFn;
	public static object scaleFromSIPairFn;
	public static object toAutomationPairFn;
	/// <summary>
	/// These raw delegates are not called directly; sort_list and sort_by_indices bind them into
	/// Fn_clo closures together with a comparer or a comparer-and-pivot array.
	/// </summary>
	public static Delegate compareWithPivotFn;
	public static Delegate notCompareWithPivotFn;
	public static object sndFn;
	public static Delegate compareFirstsFn;
	/// <summary>
	/// Set by Update rather than at declaration, so calling Update again rebuilds them.
	/// </summary>
	public static object one_;
	public static object uninitialized_;
	public static object default_;
	public static object getcolFn;
	public static object op_matcol;
	public static object mkRange3Fn;
	public static object op_range3;
	public static object mkRange2Fn;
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
		sndFn = new StaticFunction((F<object,object>)McdRun.values.snd,1);
		compareFirstsFn = new F<object,object,object,object>(compareFirsts);
		getcolFn = new StaticFunction((F<object,object,object>)McdRun.values.getcol,2);
		mkRange3Fn = new StaticFunction((F<object,object,object,object>)McdRun.values.mkRange3,3);
		mkRange2Fn = new StaticFunction((F<object,object,object>)McdRun.values.mkRange2,2);
		// Must run last, because Update copies getcolFn, mkRange3Fn and mkRange2Fn into the op_
		// fields; calling it earlier would leave those null.
		Update();
	}

	// Definition of all the global values

	public static void Update(){
		one_ = Mcd.NumVal.One;
		uninitialized_ = Mcd.NumVal.Zero;
		// A new MatVal(0) is built and fixed on each Update call rather than shared.
		default_ = new Mcd.MatVal(0).Fix();
		// The op_ fields alias the same function objects that the constructor created.
		op_matcol = getcolFn;
		op_range3 = mkRange3Fn;
		op_range2 = mkRange2Fn;
	}

	// Translations of all the functions

	public static object tuple_to_matrix18(object tuple){
		// Every tuple_to_matrixN with N of 2 or more does the same thing: it casts the tuple to
		// object[] and builds a matrix from it, and the cast throws if the tuple is not an array.
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix17(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix16(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix15(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix14(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix13(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix12(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix11(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix10(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix9(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix8(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix7(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix6(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix5(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix4(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix3(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix2(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	/// <summary>
	/// Arity 1 returns the element itself rather than a one-element matrix.
	/// </summary>
	public static object tuple_to_matrix1(object s){
		return s;
	}
	/// <summary>
	/// Mutates the given matrix in place and returns the same instance.
	/// </summary>
	public static object set_IsRange(object matrix){
		((Mcd.MatVal)matrix).IsRange =
			(Mpl.True)Mpl.True.singleton;
		return matrix;
	}
	public static object range_first(object range){
		return (Mcd.NumVal)new Mcd.NumVal
			(McdRun.values.range_initial(range));
	}
	/// <summary>
	/// position2 is passed before position1 to the AppException constructor.
	/// </summary>
	public static object error2(object message, int position1, int position2){
		throw new Mpl.Run.AppException((string)message, (uint)position2,
			(uint)position1);
	}
	public static object error0(object message){
		return error2(message, 0, 0);
	}
	/// <summary>
	/// Sends a message to the host. The payload is a vector of the tag followed by the items.
	/// </summary>
	public static object notify(int sender, int kind, int tag, object items){
		// The cons cell (tag, items) is turned into a vector, so tag 5 with items (v) gives the
		// payload [5, v].
		return Mathcad.Components.Exports.SendMessage(sender, kind, (object[])(object)
			McdRun.values.vector((
			object)new Cell((object)
			tag, items)));
	}
	/// <summary>
	/// Kind codes used here are numeric 8, pause 7, trace 6, plot 5, solve 4, integral 3 and
	/// symbolic 2; numericcb and symboliccb drop the host reply and return value, so they can sit
	/// inline in a computation.
	/// </summary>
	public static object numericcb(int sender, int tag, object value){
		notify(sender, 8, tag, new Cell(value, (
			object)null));
		return value;
	}
	public static object pausecb(int sender, int tag, object value){
		return notify(sender, 7, tag, new Cell(
			value, (object)null));
	}
	public static object tracecb(int sender, int tag, object value){
		return notify(sender, 6, tag, new Cell(
			value, (object)null));
	}
	public static object plotcb(int sender, int tag, object value){
		return notify(sender, 5, tag, new Cell(
			value, (object)null));
	}
	public static object solvecb(int sender, int tag, int value){
		// The int value is boxed before it goes into the cell.
		return notify(sender, 4, tag, new Cell((
			object)value, (object)null));
	}
	public static object integralcb(int sender, int tag, object value){
		return notify(sender, 3, tag, new Cell(
			value, (object)null));
	}
	public static object symboliccb(int sender, int tag, object value){
		notify(sender, 2, tag, new Cell(value, (
			object)null));
		return value;
	}
	public static object result(object value, object signature){
		// NotNoValue is applied before conversion, and the signature string selects the automation
		// form.
		return Mathcad.Automation.ValueFactory
			.ToAutomation((object)Mcd.NumVal.NotNoValue(value),
			(string)signature);
	}

	/// <summary>
	/// Throws if value is not a boxed int.
	/// </summary>
	public static int unbox(object value){ return (int)value; }

	/// <summary>
	/// A null reply gives null; a reply with one output gives that value unwrapped, and several
	/// outputs give a vector, so two outputs become a 2-element vector.
	/// </summary>
	public static object mc_eval_component_dimless_(object name, int t, int u,
		object inputs){
		object reply = Mathcad.Components.Exports.EvalComponent(
			(string)name, t, u, (object[])(object)McdRun.values.vector(
			(object)McdRun.values.map(toAutomationScaledFn,inputs)));
		object outputs;
		if (reply == null) outputs = null;
		else {
			outputs = McdRun.values.map(fromAutomationScaledFn,
				McdRun.values.vfrom(reply));
		}
		object value;
		if (outputs == null) value = null;
		else {
			// outputs is a cons list because map was applied to the vfrom result; a null tail
			// means exactly one output.
			Cell first = (Cell)outputs;
			if (first.Field2 == null) value = first.Field1; else
				value = listToVector(outputs); }
		return value;
	}

	/// <summary>
	/// pair is [value, signature]; the value is scaled from SI using the signature, then converted
	/// with the same signature.
	/// </summary>
	public static object toAutomationScaled(object pair){
		object[] parts = (object[])pair;
		return result(Mcd.Utilities.ScaleFromSI(parts[0],
			(string)parts[1]), parts[1]);
	}

	/// <summary>
	/// length returns a boxed count, and unbox casts it to int.
	/// </summary>
	public static object listToVector(object list){
		return McdRun.values.init_vector(unbox((object)
			McdRun.values.length(list)), list);
	}

	public static object fromAutomationScaled(object value){
		// value must be an Automation.Value, otherwise the cast for Signature throws.
		return Mcd.Utilities.ScaleToSI((object)Mathcad.Automation
			.ValueFactory.FromAutomation(value), ((
			Mathcad.Automation.Value)value).Signature);
	}

	/// <summary>
	/// Inputs are scaled from SI pairs, passed as a vector to ProcessInputs with u, turned back
	/// into a list, and each result is paired with "Value{}". They then go through
	/// mc_eval_component_dimless_, whose toAutomationScaled applies ScaleFromSI again with that
	/// signature.
	/// </summary>
	public static object mc_eval_3dplot_(object name, int t, int u, object inputs){
		return mc_eval_component_dimless_(name, t, u, (object)
			McdRun.values.map(withDimensionlessFn, (object)McdRun.values.vfrom(
			(object)(object[])Efi.Graphics.ProcessInputs(u,
			(object[])(object)McdRun.values.vector(
			(object)McdRun.values.map(scaleFromSIPairFn,inputs))))));
	}

	public static object withDimensionless(object value){
		return new object[] {value, "Value{}"};
	}

	public static object scaleFromSIPair(object pair){
		object[] parts = (object[])pair;
		return Mcd.Utilities.ScaleFromSI(parts[0],
			(string)parts[1]);
	}

	/// <summary>
	/// Unlike the dimless variant, no SI scaling is applied and the raw reply from EvalComponent is
	/// returned.
	/// </summary>
	public static object mc_eval_component_(object name, int t, int u, object inputs){
		return Mathcad.Components.Exports.EvalComponent((string)name, t, u,
			(object[])(object)McdRun.values.vector((object)
			McdRun.values.map(toAutomationPairFn,inputs)));
	}

	public static object toAutomationPair(object pair){
		object[] parts = (object[])pair;
		return result(parts[0], parts[1]);
	}

	public static object getAt(object array, int index){
		// Returns the element boxed; an out-of-range index throws.
		return ((System.Array)array).GetValue(index);
	}

	public static object cons(object head, object tail){
		return new Cell((object)head, (object)
			tail);
	}

	/// <summary>
	/// Only consecutive repeats are removed, so 1,1,2,1 gives 1,2,1; recursion depth grows with
	/// list length.
	/// </summary>
	public static object remove_duplicates(object list){
		if (list == null) return null;
		else {
		Cell cell =
			(Cell)list;
		return new Cell((object)cell.Field1, removeRepeats(
			(object)cell.Field1, (object)cell.Field2)); }
	}

	public static object removeRepeats(object last, object rest){
		if (rest == null) return null;
		else {
		Cell cell =
			(Cell)rest;
		// A non-null result from with_bool means op_eq found the two equal, so the repeat is
		// skipped and last stays the same.
		if (Mpl.Run.Primitive.with_bool((object)
			McdRun.values.op_eq(last, (object)cell.Field1)) != null) {
			return removeRepeats(last, (object)cell.Field2);
		}
		return new Cell((object)cell.Field1, removeRepeats((
			object)cell.Field1, (object)cell.Field2)); }
	}

	/// <summary>
	/// These accessors read positions 2, 1 and 0, and throw if the array is shorter.
	/// </summary>
	public static object ttrd(object tuple){
		object[] items = (object[])tuple;
		return items[2];
	}

	public static object tsnd(object tuple){
		object[] items = (object[])tuple;
		return items[1];
	}

	public static object tfst(object tuple){
		object[] items = (object[])tuple;
		return items[0];
	}

	/// <summary>
	/// Zero-based index into a cons list. It throws a pattern match exception when the list is
	/// shorter than index+1.
	/// </summary>
	public static object nth(int index, object list){
		// nth(1, [a,b,c]) recurses once and returns b; a negative index keeps decrementing until
		// the list runs out and then throws.
		if (index==0){
		if (list!=null){ Cell cell =
			(Cell)list;
		return cell.Field1; } else throw new Mpl.Run.AppException(
			"pattern match exception"); } else {
		if (list!=null){ Cell cell =
			(Cell)list;
		return nth(index - 1, (object)cell.Field2); }
		throw new Mpl.Run.AppException("pattern match exception"); }
	}

	public static object list2vec(object list){
		return McdRun.values.init_vector(McdRun.values.length(list), list);
	}

	/// <summary>
	/// Quicksort on a cons list, with the head as pivot. Elements for which comparer(element, pivot) is
	/// true go before the pivot and all others go after it. An empty list gives null. Recursion
	/// depth grows with list length when the input is already ordered.
	/// </summary>
	public static object sort_list(object comparer, object list){
		// Both filters share one comparerAndPivot array. The sorted "before" list and the pivot
		// consed onto the sorted "after" list are passed to
		// McdRun.values.__ncfc0c0607a3380f7975346b3. With a less-than comparer, 3,1,2 splits
		// around pivot 3 into 1,2 before and nothing after, giving 1,2,3.
		if (list!=null){ Cell cell =
			(Cell)list; object[] comparerAndPivot =
			new object[] {comparer, cell.Field1}; return
			McdRun.values.__ncfc0c0607a3380f7975346b3((object)
			sort_list(comparer, (object)McdRun.values.filter(
			(object)new Mpl.Run.Fn_clo<object[]>(compareWithPivotFn,comparerAndPivot,2), (
			object)cell.Field2)), (object)new Cell((
			object)cell.Field1, (object)sort_list(comparer, (object)
			McdRun.values.filter((object)new Mpl.Run.Fn_clo<object[]>(notCompareWithPivotFn,comparerAndPivot,2)
			, (object)cell.Field2)))); }
		return null;
	}

	public static object compareWithPivot(object[] comparerAndPivot, object item){
		// The comparer is called as (item, pivot), so a true result places item before the pivot.
		return ((Mpl.Run.Function)comparerAndPivot[0]).Call_2<object,object,object>(item, comparerAndPivot[1]);
	}

	public static object notCompareWithPivot(object[] comparerAndPivot, object item){
		// Negates the same call, so the two partitions are complementary and each element lands in
		// exactly one.
		return McdRun.values.@not(((Mpl.Run.Function)comparerAndPivot[0]).Call_2<
		object,object,object>(item, comparerAndPivot[1]));
	}

	/// <summary>
	/// Zips keys with items, sorts the pairs by key using comparer, and returns only the items.
	/// For keys 3,1 and items a,b the result is b,a.
	/// </summary>
	public static object
		sort_by_indices
		(object comparer, object keys, object items){
		// zip pairs each key with its item, compareFirsts orders the pairs by key, and snd drops
		// the keys.
		return McdRun.values.map(sndFn, sort_list(
		new Mpl.Run.Fn_clo<object>(compareFirstsFn,comparer,3), ((Mpl.Run.Function)
		(object)McdRun.values.zip).Call_2<object,object,object>(keys,
		items)));
	}

	public static object compareFirsts(object comparer, object left, object right){ object[] leftPair =
		(object[])left; object[] rightPair = (object[])right;
		// Only element 0 (the key) of each pair is compared; the items never reach the comparer.
		return ((Mpl.Run.Function)comparer).Call_2<object,object,object>(leftPair[0],
		rightPair[0]);
	}

	/// <summary>
	/// Values that are not MatVal pass through unchanged.
	/// </summary>
	public static object fix(object value){ Mcd.MatVal matrix = value as Mcd.MatVal; if
		(value is Mcd.MatVal){ return matrix.Fix(); }
		else return value;
	}

	/// <summary>
	/// Converts value to an int and adds step. For example, value 2 and step 1 give 3.
	/// </summary>
	public static int inc(object value, int step){
		return Mcd.NumVal.asInt(value) + step;
	}

	/// <summary>
	/// An existing matrix is fixed before the element is set. Otherwise a new one is sized one past
	/// each index so that (row,column) fits. For example, row 2 and column 3 give a 3x4
	/// matrix.
	/// </summary>
	public static object
		init_matrix_2
		(object matrix, object row, object column, object value){ Mcd.MatVal given = matrix as
		Mcd.MatVal; Mcd.MatVal target; if (matrix is Mcd.MatVal){
		target = given.Fix(); } else { target = new Mcd.MatVal(inc(row,
		1), inc(column, 1)); } return
		McdRun.values.set___nd4735e3a265e16eee03f5971(target, row, column, value);
	}

	public static object
		init_matrix_1
		(object matrix, object index, object value){ Mcd.MatVal given = matrix as Mcd.MatVal;
		// A new one-dimensional matrix is sized one past the index, so index 4 gives length 5.
		Mcd.MatVal target; if (matrix is Mcd.MatVal){ target =
		given.Fix(); } else { target = new Mcd.MatVal(inc(index, 1)); }
		return McdRun.values.set___n6b86b273ff34fce19d6b804e(target, index, value);
	}

	/// <summary>
	/// Same conversion as the lower-numbered tuple_to_matrix methods.
	/// </summary>
	public static object tuple_to_matrix30(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix29(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix28(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix27(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix26(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix25(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix24(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix23(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix22(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix21(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix20(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object tuple_to_matrix19(object tuple){
		return (Mcd.MatVal)new Mcd.MatVal
			((object[])tuple);
	}
	public static object op_range2_i(object first, object last){
		// Both ends are converted by as_i4_a and widened to double before range2 builds the range.
		return McdRun.values.range2((double)McdRun.values.as_i4_a(2,
			first), (double)McdRun.values.as_i4_a(3, last));
	}
	public static object op_mixednum(object whole, object numerator, object denominator){
		// A negative whole part subtracts the fraction, so -2 with 1/2 gives -2.5; zero or
		// positive adds it, so 2 with 1/2 gives 2.5.
		if (McdRun.values.lt_b(whole, (object)Mcd.NumVal.Zero) !=
			null) { return Efi.Core.sub(whole, (object)Efi.Matrix.div(numerator,
			denominator)); } return Efi.Core.@add(whole, (object)Efi.Matrix.div(numerator,
			denominator));
	}
	public static object unify(object first, object second){
		// Returns first unchanged; second is ignored.
		return first;
	}

} // End of class values

} // End of namespace McdTranslator
