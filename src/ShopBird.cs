/*
 * One bird of the shop: the image that is shown once that bird is bought.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopBird
{
	public GameObject objectImage;
}
