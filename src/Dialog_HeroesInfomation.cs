/*
 * A script that holds the public HeroID field for the heroes information dialog.
 */
using UnityEngine;

public class Dialog_HeroesInfomation : MonoBehaviour
{
	public int HeroID;
}
