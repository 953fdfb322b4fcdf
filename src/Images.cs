using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The texture for each image id, loaded once from Resources/Images/<id> and kept.
/// </summary>
public static class Images
{
	private static Dictionary<IMAGE_TYPE, Texture2D> textures = new Dictionary<IMAGE_TYPE, Texture2D>();

	public static Texture2D getTexture(IMAGE_TYPE type)
	{
		Texture2D texture;
		if(!textures.TryGetValue(type, out texture) || texture == null)
		{
			texture = Resources.Load<Texture2D>("Images/" + type);
			textures[type] = texture;
		}
		return texture;
	}
}
