using Mathcad.Automation;
using Mathcad.Components;
using Mcd;
using Mpl.Run;
using Xunit;
using V = McdTranslator.values;
using R = McdRun.values;

// One class, so that the tests of the host's shared table and message log run one at a time.
public class ValuesTests {
	static NumVal N(double x) => new NumVal(x);
	static object List(params object[] xs) => R.vfrom(xs);
	static object Pair(double si, string signature) => new object[] {N(si), signature};
	/// <summary>
	/// Items come out row by row and are rounded to 9 places, so a sum such as 0.1 * 3 =
	/// 0.30000000000000004 compares equal to 0.3. Any item that is not a NumVal throws here.
	/// </summary>
	static double[] Nums(object m) => ((MatVal)m).Items.Cast<NumVal>().Select(n => Math.Round(n.Value, 9)).ToArray();
	/// <summary>
	/// Wraps lt_b as a two-argument function value: True.singleton when the first number is
	/// smaller, null otherwise.
	/// </summary>
	static readonly Function less = new StaticFunction((F<object,object,object>)R.lt_b, 2);

	public ValuesTests(){
		// Unwraps each input, doubles its number and keeps its signature, so "Value{km}" 3 comes
		// back as "Value{km}" 6.
		Exports.Registry["double"] = inputs => inputs.Select(i => (object)ValueFactory.ToAutomation(
			N(2 * ((NumVal)ValueFactory.FromAutomation(i)).Value), ((Value)i).Signature)).ToArray();
	}

	[Fact] public void TuplesToMatrices(){
		var m = (MatVal)V.tuple_to_matrix2(new object[] {N(4), N(5)});
		Assert.Equal(new double[] {4, 5}, Nums(m));
		Assert.Equal(1, m.Cols);
		Assert.Equal("x", V.tuple_to_matrix1("x"));
	}

	[Fact] public void Ranges(){
		var down = ((Function)V.op_range2).Call_2<object,object,object>(N(3), N(1));
		Assert.Equal(new double[] {3, 2, 1}, Nums(down));
		Assert.NotNull(((MatVal)down).IsRange);
		// Four items are expected. In the stub's range, (0.3 - 0) / 0.1 is 2.9999999999999996, and
		// the added 1e-9 keeps its floor at 3, giving 3 + 1 items.
		Assert.Equal(new double[] {0, 0.1, 0.2, 0.3}, Nums(((Function)V.op_range3).Invoke(N(0), N(0.1), N(0.3))));
		var r = V.op_range2_i(N(2), N(4));
		Assert.Equal(new double[] {2, 3, 4}, Nums(r));
		Assert.Equal(2, ((NumVal)V.range_first(r)).Value);
		var m = new MatVal(1);
		Assert.Same(m, V.set_IsRange(m));
		Assert.Same(Mpl.True.singleton, m.IsRange);
	}

	[Fact] public void ElementAssignment(){
		object v = null;
		for (int i = 0; i < 3; i++) v = V.init_matrix_1(v, N(i), N(10 * i));
		Assert.Equal(new double[] {0, 10, 20}, Nums(v));
		var m = (MatVal)V.init_matrix_2(V.default_, N(1), N(1), N(5));
		Assert.Equal(new double[] {0, 5}, Nums(((Function)V.op_matcol).Call_2<object,object,object>(m, N(1))));
		var f = (MatVal)V.fix(m);
		f.Items[0, 0] = N(1);
		Assert.Equal(0, ((NumVal)m.Items[0, 0]).Value);
		Assert.Equal("s", V.fix("s"));
		Assert.Equal(3, V.inc(N(2), 1));
	}

	[Fact] public void InitMatrixCopiesAndEnlarges(){
		var first = V.init_matrix_1(null, N(0), N(5));
		// The expectations below show that first stays unchanged. Index 2 enlarges the copy, and
		// the gap at index 1 is filled with zero.
		var second = V.init_matrix_1(first, N(2), N(6));
		Assert.Equal(new double[] {5}, Nums(first));
		Assert.Equal(new double[] {5, 0, 6}, Nums(second));
		var m = (MatVal)V.init_matrix_2("not a matrix", N(2), N(3), N(7));
		// A first argument that is not a matrix gives a new 3 x 4 matrix with zeros except at (2,
		// 3).
		Assert.Equal((3, 4, 7.0), (m.Rows, m.Cols, ((NumVal)m.Items[2, 3]).Value));
	}

	[Fact] public void MixedNumbers(){
		// -2 1/2 is expected to be -2.5: the fraction takes the whole part's sign, rather than -2
		// + 0.5.
		Assert.Equal(-2.5, ((NumVal)V.op_mixednum(N(-2), N(1), N(2))).Value);
		Assert.Equal(0.5, ((NumVal)V.op_mixednum(N(0), N(1), N(2))).Value);
	}

	[Fact] public void Lists(){
		var l = V.cons(N(1), List(N(1), N(2), N(1)));
		// l is 1, 1, 2, 1, so index 2 counted from zero is 2.
		Assert.Equal(2, ((NumVal)V.nth(2, l)).Value);
		Assert.Equal(new double[] {1, 1, 2, 1}, Nums(V.list2vec(l)));
		// Only the adjacent repeat is expected to go; the later 1 stays.
		Assert.Equal(new double[] {1, 2, 1}, Nums(V.listToVector(V.remove_duplicates(l))));
		Assert.Equal("b", V.getAt(new[] {"a", "b"}, 1));
		var t = new object[] {"a", "b", "c"};
		Assert.Equal(t, new[] {V.tfst(t), V.tsnd(t), V.ttrd(t)});
		Assert.Equal(4, V.unbox(4));
		Assert.Equal("a", V.unify("a", "b"));
	}

	[Fact] public void Sorting(){
		Assert.Equal(new double[] {1, 2, 3}, Nums(V.list2vec(V.sort_list(less, List(N(2), N(3), N(1))))));
		Assert.Null(V.sort_list(less, null));
		// Sorting keys 3, 1, 2 ascending moves their partners a, b, c to b, c, a.
		Assert.Equal(new object[] {"b", "c", "a"},
			R.vector(V.sort_by_indices(less, List(N(3), N(1), N(2)), List("a", "b", "c"))));
	}

	[Fact] public void WorksheetErrors(){
		var e = Assert.Throws<AppException>(() => V.error2("bad", 4, 9));
		// error2("bad", 4, 9) is expected to give First 9 and Second 4, the reverse of the
		// argument order.
		Assert.Equal(("bad", 9u, 4u), (e.Message, e.First, e.Second));
		var zero = Assert.Throws<AppException>(() => V.error0("worse"));
		Assert.Equal(("worse", 0u, 0u), (zero.Message, zero.First, zero.Second));
	}

	[Fact] public void ErrorPaths(){
		Assert.Throws<AppException>(() => V.nth(3, List(N(1), N(2), N(3))));
		Assert.Contains("argument 2", Assert.Throws<AppException>(() => V.op_range2_i(N(1.5), N(3))).Message);
		Assert.Throws<AppException>(() => V.result(null, "Value{}"));
	}

	[Fact] public void HostMessages(){
		Exports.Messages.Clear();
		var u = N(1);
		Assert.Same(u, V.numericcb(5, 9, u));
		Assert.Null(V.pausecb(5, 9, u));
		V.tracecb(5, 9, u); V.plotcb(5, 9, u); V.solvecb(5, 9, 42); V.integralcb(5, 9, u);
		Assert.Same(u, V.symboliccb(5, 9, u));
		V.notify(6, 1, 3, List("a", "b"));
		// Kinds run from 8 down to 1 in call order, numericcb first and notify last.
		Assert.Equal(new[] {8, 7, 6, 5, 4, 3, 2, 1}, Exports.Messages.Select(m => m.Kind));
		Assert.Equal(new object[] {9, u}, Exports.Messages[0].Payload);
		Assert.Equal(new object[] {9, 42}, Exports.Messages[4].Payload);
		Assert.Equal(6, Exports.Messages[7].Sender);
		Assert.Equal(new object[] {3, "a", "b"}, Exports.Messages[7].Payload);
	}

	[Fact] public void Results(){
		var v = (Value)V.result(N(2), "Value{mm}");
		Assert.Equal(("Value{mm}", 2.0), (v.Signature, ((NumVal)ValueFactory.FromAutomation(v)).Value));
	}

	[Fact] public void Components(){
		// Expected values are the doubled inputs in SI: 0.0005 becomes 0.001 and 120 becomes 240.
		Assert.Equal(new double[] {0.001, 240},
			Nums(V.mc_eval_component_dimless_("double", 0, 0, List(Pair(0.0005, "Value{mm}"), Pair(120, "Value{min}")))));
		var raw = (object[])V.mc_eval_component_("double", 0, 0, List(Pair(3, "Value{km}")));
		Assert.Equal(("Value{km}", 6.0), (((Value)raw[0]).Signature, ((NumVal)ValueFactory.FromAutomation(raw[0])).Value));
	}

	[Fact] public void ComponentReplies(){
		Assert.Null(V.mc_eval_component_dimless_("none", 0, 0, List(Pair(1, "Value{m}"))));
		Assert.Equal(0.001, ((NumVal)V.mc_eval_component_dimless_("double", 0, 0, List(Pair(0.0005, "Value{mm}")))).Value, 9);
		object[] seen = null;
		Exports.Registry["seen"] = inputs => seen = inputs;
		// The echo component returns its inputs unchanged. The expectations show 0.0005 reaching
		// it as 0.5 under "Value{}", and the result coming back as 0.5.
		Assert.Equal(0.5, ((NumVal)V.mc_eval_3dplot_("seen", 0, 0, List(Pair(0.0005, "Value{mm}")))).Value, 9);
		Assert.Equal("Value{}", ((Value)seen[0]).Signature);
	}
}
