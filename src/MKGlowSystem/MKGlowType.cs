/*
 * Names two glow modes; Selective, valued zero, is the enum default.
 */
using UnityEngine;

namespace MKGlowSystem {
	public enum MKGlowType {
		Selective, Fullscreen
	}
}
