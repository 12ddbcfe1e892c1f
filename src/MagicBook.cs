/*
 * Holds a tk2dSprite reference; Start and Update are empty.
 */
using UnityEngine;

public class MagicBook : MonoBehaviour
{
	public tk2dSprite _spriteBG;

	void Start()
	{
		
	}


	void Update()
	{
		
	}
}
