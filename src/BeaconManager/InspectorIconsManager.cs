using UnityEngine;

namespace BeaconManager
{
	/// <summary>
	/// The icons and texts of the map markers as the control panel's marker inspector and entries show them: the
	/// icon set being edited and the marker texts of the local planet's digital system.
	/// </summary>
	public class InspectorIconsManager
	{
		/// <summary>
		/// The four icons of a marker: signal ids, and brush icons from 0x4000 up.
		/// </summary>
		public class MarkerIconSet
		{
			public int[] itemIconIds = new int[4];

			public Sprite IconSpriteByIconId(int icon)
			{
				if (icon <= 0)
				{
					return null;
				}
				if (icon < 0x4000)
				{
					return LDB.signals.IconSprite(icon);
				}
				PrefabDesc[] brushes = UIRoot.instance.uiGame.controlPanelWindow.brushPrefabDescPool;
				int brushIndex = 1000 + icon - 0x4000;
				return (brushIndex < brushes.Length && brushes[brushIndex] != null) ? LDB.signals.IconSprite(brushes[brushIndex].signalId) : null;
			}

			// The icon's sprite under the names the marker window reads: a thumbnail's and a toggle's.
			public Sprite GetSprite(int icon)
			{
				return this.IconSpriteByIconId(icon);
			}

			public Sprite GetToggleSprite(int icon)
			{
				return this.IconSpriteByIconId(icon);
			}
		}

		// The icon set the marker inspector edits, and the button of the marker's icon.
		public static MarkerIconSet markerIconSet = new MarkerIconSet();

		public static UIButton markerIconButton;

		// A marker of the local planet's digital system.
		public static MarkerComponent LocalMarker(int markerId)
		{
			return GameMain.localPlanet.factory.digitalSystem.markers.buffer[markerId];
		}

		public static string GetMarkerLabel(int markerId)
		{
			return InspectorIconsManager.LocalMarker(markerId).name;
		}

		public static string GetMarkerTags(int markerId)
		{
			return InspectorIconsManager.LocalMarker(markerId).tags;
		}

		public static void SetMarkerTags(int markerId, string tags)
		{
			InspectorIconsManager.LocalMarker(markerId).tags = tags;
		}

		// A line of a local marker's note: the key is the marker id times 200 plus the line (empty where there is none).
		public static string GetMarkerComment(int key)
		{
			MarkerComponent marker = InspectorIconsManager.LocalMarker(key / 200);
			string[] lines = (marker?.comment ?? "").Split(EUIUtils.NEW_LINE);
			return (key % 200 < lines.Length) ? lines[key % 200] : "";
		}

		// The marker icons the rows show.
		public static Sprite[] markerIconSprite
		{
			get
			{
				return EUIUtils.markerIconSprite;
			}
		}

		// The marker inspector's four thumbnails show the icon set.
		public static void SetThumbnailSignals()
		{
			UIControlPanelMarkerInspector inspector = UIRoot.instance.uiGame.controlPanelWindow.markerInspector;
			inspector.SetImageIcon(inspector.thumbIconImage0, InspectorIconsManager.markerIconSet.itemIconIds[0]);
			inspector.SetImageIcon(inspector.thumbIconImage1, InspectorIconsManager.markerIconSet.itemIconIds[1]);
			inspector.SetImageIcon(inspector.thumbIconImage2, InspectorIconsManager.markerIconSet.itemIconIds[2]);
			inspector.SetImageIcon(inspector.thumbIconImage3, InspectorIconsManager.markerIconSet.itemIconIds[3]);
		}

		// The inspected marker takes the icon set.
		public static void UpdateMarkerIconSet()
		{
			UIControlPanelMarkerInspector inspector = UIRoot.instance.uiGame.controlPanelWindow.markerInspector;
			MarkerComponent marker = inspector.digitalSystem.markers.buffer[inspector.markerId];
			int[] icons = InspectorIconsManager.markerIconSet.itemIconIds;
			marker.icon0 = icons[0];
			marker.icon1 = icons[1];
			marker.icon2 = icons[2];
			marker.icon3 = icons[3];
		}
	}
}
