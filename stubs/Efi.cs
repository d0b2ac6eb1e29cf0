// Stand-in for the numeric engine (arithmetic on real numbers) and for the 3D plot preprocessor of
// the renderer, which is not rebuilt: it hands the inputs back unchanged.
using Mcd;

namespace Efi {

public static class Core {
	public static object add(object a, object b){ return new NumVal(((NumVal)a).Value + ((NumVal)b).Value); }
	public static object sub(object a, object b){ return new NumVal(((NumVal)a).Value - ((NumVal)b).Value); }
}

public static class Matrix {
	public static object div(object a, object b){ return new NumVal(((NumVal)a).Value / ((NumVal)b).Value); }
}

public static class Graphics {
	/// <summary>Plain stand-in for the renderer's preprocessor: the inputs come back as they are.</summary>
	public static object[] ProcessInputs(int u, object[] inputs){ return inputs; }
}

}
