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
	static double[] Nums(object m) => ((MatVal)m).Items.Cast<NumVal>().Select(n => Math.Round(n.Value, 9)).ToArray();
	static readonly Function less = new StaticFunction((F<object,object,object>)R.lt_b, 2);

	public ValuesTests(){
		Exports.Registry["double"] = inputs => inputs.Select(i => (object)ValueFactory.ToAutomation(
			N(2 * ((NumVal)ValueFactory.FromAutomation(i)).Value), ((Value)i).Signature)).ToArray();
	}

	[Fact] public void Components(){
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
		Assert.Equal(0.5, ((NumVal)V.mc_eval_3dplot_("seen", 0, 0, List(Pair(0.0005, "Value{mm}")))).Value, 9);
		Assert.Equal("Value{}", ((Value)seen[0]).Signature);
	}
}
