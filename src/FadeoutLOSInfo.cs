/*
 * Per-renderer record pairing original and alpha materials with a fade-out flag.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeoutLOSInfo
{
	public Renderer renderer;

	public Material[] originalMaterials;

	public Material[] alphaMaterials;

	public bool needFadeOut = true;
}
