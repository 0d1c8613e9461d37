// Stand-in for the HOTween tweening library (not the real library): the plugins that tween one axis of a Vector3
// member (PlugVector3X/Y/Z, sharing the base ABSTweenPlugin), and a global PlugVector3Y for the files that use it
// with only `using Holoville.HOTween;`.
namespace Holoville.HOTween.Plugins.Core
{
	public abstract class ABSTweenPlugin
	{
		internal readonly int axis;
		internal readonly float endVal;

		protected ABSTweenPlugin(int axis, float endVal) { this.axis = axis; this.endVal = endVal; }
	}
}

namespace Holoville.HOTween.Plugins
{
	using Holoville.HOTween.Plugins.Core;

	public class PlugVector3X : ABSTweenPlugin { public PlugVector3X(float endVal) : base(0, endVal) { } }

	public class PlugVector3Y : ABSTweenPlugin { public PlugVector3Y(float endVal) : base(1, endVal) { } }

	public class PlugVector3Z : ABSTweenPlugin { public PlugVector3Z(float endVal) : base(2, endVal) { } }
}

public class PlugVector3Y : Holoville.HOTween.Plugins.PlugVector3Y { public PlugVector3Y(float endVal) : base(endVal) { } }
