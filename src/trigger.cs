/*
 * A Unity component exposes an empty-behaviour GameObject array, beside a plain struct of lightmap
 * group settings.
 */
using UnityEngine;

public class trigger : MonoBehaviour {

	public GameObject[] Room;

	void Start () {

	}
	
	void Update () {
	
	}
}

/// <summary>
/// A default instance has a null name and every number zero and flag false.
/// </summary>
public struct BakeryLightmapGroupPlain {
	public string name;
	public int resolution;
	public int id;
	public int renderMode;
	public int renderDirMode;
	public bool vertexBake;
	public bool isImplicit;
	public bool computeSSS;
	public int sssSamples;
	public float sssDensity;
	public float sssR;
	public float sssG;
	public float sssB;
}
