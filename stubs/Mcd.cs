// Stand-in for the worksheet values: real numbers, matrices and the unit scaling of the host.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Mcd {

public class NumVal {
	public readonly double Value;
	public static readonly NumVal One = new NumVal(1), Zero = new NumVal(0);
	public NumVal(double value){ Value = value; }
	public static int asInt(object v){ return (int)((NumVal)v).Value; }
	/// <summary>Returns v, or throws when v is null, a value that is not defined.</summary>
	public static object NotNoValue(object v){
		return v ?? throw new Mpl.Run.AppException("value is not defined");
	}
	public override string ToString(){ return Value.ToString(CultureInfo.InvariantCulture); }
}

public class MatVal {
	public object[,] Items;
	/// <summary>True.singleton when the matrix is a range, else null.</summary>
	public Mpl.True IsRange;
	public MatVal(int rows) : this(rows, 1) {}
	public MatVal(int rows, int cols){
		Items = new object[rows, cols];
		for (int i = 0; i < rows; i++) for (int j = 0; j < cols; j++) Items[i, j] = NumVal.Zero;
	}
	/// <summary>A column of the items.</summary>
	public MatVal(object[] items) : this(items.Length){
		for (int i = 0; i < items.Length; i++) Items[i, 0] = items[i];
	}
	public int Rows => Items.GetLength(0);
	public int Cols => Items.GetLength(1);
	/// <summary>A copy that can be changed without changing this one.</summary>
	public MatVal Fix(){ return Resized(Rows, Cols); }
	/// <summary>A copy of rows x cols: items past this one's end are Zero, items past the new end dropped.</summary>
	public MatVal Resized(int rows, int cols){
		var m = new MatVal(rows, cols);
		for (int i = 0; i < Math.Min(rows, Rows); i++)
			for (int j = 0; j < Math.Min(cols, Cols); j++) m.Items[i, j] = Items[i, j];
		return m;
	}
}

/// <summary>Scales numbers between SI and the unit of a signature such as "Value{mm}"; "Value{}" has none.</summary>
public static class Utilities {
	static readonly Dictionary<string, double> sizes = new Dictionary<string, double> {
		[""] = 1, ["m"] = 1, ["cm"] = 0.01, ["mm"] = 0.001, ["km"] = 1000,
		["s"] = 1, ["min"] = 60, ["hr"] = 3600, ["kg"] = 1, ["g"] = 0.001,
	};
	static double size(string signature){
		int open = signature.IndexOf('{');
		return sizes[signature.Substring(open + 1, signature.IndexOf('}') - open - 1)];
	}
	public static object ScaleFromSI(object v, string signature){
		return new NumVal(((NumVal)v).Value / size(signature));
	}
	public static object ScaleToSI(object v, string signature){
		return new NumVal(((NumVal)v).Value * size(signature));
	}
}

}
