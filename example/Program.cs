// An example of the library in use: does the host's part (one worksheet component), then calls a
// few of its functions.
using Mathcad.Automation;
using Mathcad.Components;
using Mcd;
using Mpl.Run;
using V = McdTranslator.values;
using R = McdRun.values;

NumVal N(double x) => new NumVal(x);
object List(params object[] xs) => R.vfrom(xs);
string Column(object m) => string.Join(", ", ((MatVal)m).Items.Cast<object>());

// The host's part: a component that doubles each input and keeps its unit.
Exports.Registry["double"] = inputs => inputs.Select(i => (object)ValueFactory.ToAutomation(
	N(2 * ((NumVal)ValueFactory.FromAutomation(i)).Value), ((Value)i).Signature)).ToArray();

var less = new StaticFunction((F<object,object,object>)R.lt_b, 2);
Console.WriteLine("sort_by_indices, keys 3, 1, 2 of a, b, c: "
	+ string.Join(", ", R.vector(V.sort_by_indices(less, List(N(3), N(1), N(2)), List("a", "b", "c")))));

object vector = null;
for (int i = 0; i < 3; i++) vector = V.init_matrix_1(vector, N(i), N(10 * i));
Console.WriteLine("init_matrix_1 in a loop: " + Column(vector));

var range = V.op_range2_i(N(2), N(5));
Console.WriteLine($"op_range2_i(2, 5): {Column(range)}; range_first: {V.range_first(range)}");
Console.WriteLine("op_mixednum(-2, 1, 2): " + V.op_mixednum(N(-2), N(1), N(2)));

var doubled = V.mc_eval_component_dimless_("double", 0, 0,
	List(new object[] {N(0.0005), "Value{mm}"}, new object[] {N(120), "Value{min}"}));
Console.WriteLine("component doubling 0.5 mm and 2 min, in SI: " + Column(doubled));

V.plotcb(1, 7, N(42));
var (sender, kind, payload) = Exports.Messages[^1];
Console.WriteLine($"plotcb, host received: sender {sender}, kind {kind}, payload {string.Join(", ", payload)}");
