/*
 * Below y = 0, every frame assigns the antiBomb material to the renderer and gives it an unlit
 * transparent shader.
 */
using System;
using UnityEngine;

[Serializable]
public class AntiBombController : MonoBehaviour
{ public Material antiBomb;

 public void Start()
 {
 }

 public void Update()
 {
  if (transform.position.y >= 0) return;
  renderer.material = antiBomb;
  renderer.material.shader = Shader.Find("Unlit/Transparent");
 }

 public void Main()
 {
 }
}
