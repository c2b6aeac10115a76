/*
 * Loads the lobby's menu icons: one LobbyMenuItemIconOneByOneLoader per icon name, so each icon's
 * CDN bundle is fetched once and later requests for the name get the loaded texture. The loaders
 * belong to the scene; after a scene load a name gets a new loader.
 */
using System.Collections.Generic;

public static class LobbyMenuItemIconLoader
{
	static Dictionary<string, LobbyMenuItemIconOneByOneLoader> loaders = new Dictionary<string, LobbyMenuItemIconOneByOneLoader>();

	public static void Load(UILobbyMenuItemIcon icon)
	{
		LobbyMenuItemIconOneByOneLoader loader;
		if (!loaders.TryGetValue(icon.IconName, out loader) || loader == null) {
			loader = LobbyMenuItemIconOneByOneLoader.Create();
			loaders[icon.IconName] = loader;
		}
		loader.Load(icon);
	}
}
