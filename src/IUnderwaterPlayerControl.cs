/*
 * Contract for underwater player controls: pause, torpedo launch, vertical moves, boost and fire
 * offset.
 */
using UnityEngine;

public interface IUnderwaterPlayerControl
{
	void 	Pause(bool paused);
	void 	launchTorpedo();
	void 	moveUp();
	void 	moveDown();
	void 	boosterPressed();
	Vector3 GetFireOffset();

}
