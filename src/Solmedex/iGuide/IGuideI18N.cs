/*
 * Holds the translated string table and text direction, fetched once from NativeBridge when the
 * class is first used, and serves strings by ResourceKey.
 */
using System.Collections.Generic;

namespace Solmedex.iGuide {
	public class IGuideI18N {
		private static readonly IGuideI18N instance = new IGuideI18N();
		private static readonly Dictionary<string, string> i18nStringMap;
		private static TextDirection i18nTextDirection = TextDirection.LEFT_TO_RIGHT;

		private IGuideI18N() {}

		static IGuideI18N() {
			i18nStringMap = NativeBridge.Instance.GetI18NStringMap();
			i18nTextDirection = NativeBridge.Instance.GetI18NTextDirection();
		}

		public static IGuideI18N Instance {
			get {
				return instance;
			}
		}

		public TextDirection GetTextDirection() {
			return i18nTextDirection;
		}

		/// <summary>
		/// A key missing from the table yields an empty string instead of an exception.
		/// </summary>
		public string GetString(ResourceKey key) {
			if (i18nStringMap.ContainsKey(key)) {
				return i18nStringMap[key];
			}
			return string.Empty;
		}
	}
}
