using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, no records, and master's start values.</summary>
public abstract class Host {
	static readonly (FieldInfo field, object value)[] start = typeof(master).GetFields().Select(f => (f, f.GetValue(null))).ToArray();

	protected Host () {
		Engine.Reset();
		foreach ((FieldInfo field, object value) in start) { field.SetValue(null, value); }
	}
	protected static GameObject Ball () { return GameObject.Find("basketball"); }
}
