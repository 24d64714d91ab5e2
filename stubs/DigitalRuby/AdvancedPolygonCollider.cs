// Stand-in for the asset store's AdvancedPolygonCollider component, which fits a polygon collider to a
// sprite. Physics is not simulated here, so it holds nothing.
using UnityEngine;

namespace DigitalRuby.AdvancedPolygonCollider
{
	public class AdvancedPolygonCollider : MonoBehaviour { }
}
