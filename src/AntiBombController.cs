using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AntiBombController : MonoBehaviour
{ public Material antiBomb;

 public void Start()
 {
 }

 public void Update()
 {
  if (base.transform.position.y >= 0) return;
  base.renderer.material = antiBomb;
  base.renderer.material.shader = Shader.Find("Unlit/Transparent");
 }

 public void Main()
 {
 }
}
