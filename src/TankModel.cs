/*
 * Holds inspector-set references to turret, cannon, a RocketController, a material and a texture.
 */
using UnityEngine;

public class TankModel : MonoBehaviour 
{
	public GameObject Turret;
	public GameObject cannon;
	public RocketController FireController;

	public Material mat;
	public Texture EnemyTxture; 
}
