/*
 * Keeps a stage surrounded by copies of a ground tile so it looks endless as the camera moves
 * between viewpoints. Awake clones the tile into two side copies on X and two forward copies on Z
 * and registers for camera viewpoint events, which OnDestroy unregisters. A LeaveMove event stores
 * the viewpoint being left; the following ArriveMove event may recycle the trailing tile to the
 * leading side depending on direction and step counts. It then sets the camera back to the left
 * viewpoint, counts the step along the dominant axis and shifts cTransform by the offset between
 * the two viewpoints.
 */
using UnityEngine;
using UnityEngine.Events;
using Common;
using DG.Tweening;

namespace SolneVik
{
    public class StageOperatorForest : StageOperator
    {

        /// <summary>
        /// Written on LeaveMove and read on the next ArriveMove, so a LeaveMove must arrive first
        /// for the camera reset and offset to use the right viewpoint.
        /// </summary>
        private Camera3D.ViewPointEventData leaveViewData;

        [SerializeField]
        private Transform tile;
        [SerializeField]
        private float tileOffsetForward;
        [SerializeField]
        private float tileOffsetSide;

        /// <summary>
        /// Tile number forward
        /// </summary>
        private int stepsForward = 0;

        /// <summary>
        /// Tile number side
        /// </summary>
        private int stepsSide = 0;

        /// <summary>
        /// When cross this steps, move tile
        /// </summary>
        [SerializeField]
        private int maxStepsForward = 1;

        /// <summary>
        /// When cross this steps, move tile
        /// </summary>
        [SerializeField]
        private int maxStepsSide = 1;

        /// <summary>
        /// All Tiles
        /// </summary>
        private Transform[] side = new Transform[2];
        /// <summary>
        /// All Tiles
        /// </summary>
        private Transform[] forward = new Transform[2];

        protected override void Awake()
        {
            base.Awake();

            var parent = transform;

            // Clones start at the tile's position: with tileOffsetSide 10 the side copies sit at X
            // +10 and -10, and with tileOffsetForward 10 the forward copies sit at Z +10 and -10.
            var s1 = Instantiate(tile);
            s1.position += new Vector3(tileOffsetSide, 0, 0);
            s1.parent = parent;
            side[0] = s1;

            var s2 = Instantiate(tile);
            s2.position -= new Vector3(tileOffsetSide, 0, 0);
            s2.parent = parent;
            side[1] = s2;

            var f1 = Instantiate(tile);
            f1.position += new Vector3(0, 0, tileOffsetForward);
            f1.parent = parent;
            forward[0] = f1;

            var f2 = Instantiate(tile);
            f2.position -= new Vector3(0, 0, tileOffsetForward);
            f2.parent = parent;
            forward[1] = f2;

            // The same handler is removed in OnDestroy, so this registration lasts exactly as long
            // as the component.
            Window3DGeneric<int>.CameraViewpointListenerAdd(OnCameraViewPointEvent);
        }

        private void OnCameraViewPointEvent(Camera3D.ViewPointEventData viewportEventData)
        {
            switch(viewportEventData.eventType){
                case Camera3D.ViewPointEvent.LeaveMove:
                    this.leaveViewData = viewportEventData;
                    break;
                case Camera3D.ViewPointEvent.ArriveMove:

                    var directionIndex = viewportEventData.directionIndex;

                    //move forward
                    Transform temp = tile;
                    // Direction 0 and 2 shift tiles along Z in opposite senses, and 1 and 3 along
                    // X; other values recycle nothing but still run the camera steps below.
                    switch (directionIndex)
                    {
                        case 0:
                            // Uses the step count before this move is counted further down; with
                            // maxStepsForward 1 every move recycles, with 2 only every other one.
                            if (Mathf.Abs(stepsForward) % maxStepsForward == 0)
                            {
                                var sCountF = side.Length;
                                for (var i = 0; i < sCountF; ++i)
                                {
                                    side[i].localPosition -= new Vector3(0, 0, tileOffsetForward);
                                }

                                tile = forward[1];
                                forward[1] = forward[0];
                                forward[0] = temp;
                                // Trace with offset 10: the centre is at 0, forward[0] at +10 and
                                // forward[1] at -10. Afterwards tile is the -10 copy, forward[0]
                                // is the old centre at 0, and the old +10 copy moves to -20, so
                                // the strip is centred at -10 with side tiles also moved to -10.
                                forward[1].localPosition -= new Vector3(0, 0, tileOffsetForward * 3);
                            }
                            break;
                        case 1:
                            // Mirrors case 0 on the X axis, moving the forward tiles and rotating
                            // the side array so the old +X copy ends three offsets lower.
                            if (Mathf.Abs(stepsSide) % maxStepsSide == 0)
                            {
                                var fCount = forward.Length;
                                for (var i = 0; i < fCount; ++i)
                                {
                                    forward[i].localPosition -= new Vector3(tileOffsetSide, 0, 0);
                                }

                                tile = side[1];
                                side[1] = side[0];
                                side[0] = temp;
                                side[1].localPosition -= new Vector3(tileOffsetSide * 3, 0, 0);
                            }
                            break;
                        case 2:
                            // The +1 offsets the check for the opposite direction, so the recycle
                            // point lines up with case 0 on the same step boundary.
                            if (Mathf.Abs(stepsForward + 1) % maxStepsForward == 0)
                            {
                                var sCount = side.Length;
                                for (var i = 0; i < sCount; ++i)
                                {
                                    side[i].localPosition += new Vector3(0, 0, tileOffsetForward);
                                }

                                tile = forward[0];
                                forward[0] = forward[1];
                                forward[1] = temp;
                                // Mirror of case 0: the old -Z copy jumps three offsets ahead to
                                // become the new leading forward tile.
                                forward[0].localPosition += new Vector3(0, 0, tileOffsetForward * 3);
                            }
                            break;
                        case 3:
                            if (Mathf.Abs(stepsSide + 1) % maxStepsSide == 0)
                            {
                                var fCount = forward.Length;
                                for (var i = 0; i < fCount; ++i)
                                {
                                    forward[i].localPosition += new Vector3(tileOffsetSide, 0, 0);
                                }

                                tile = side[0];
                                side[0] = side[1];
                                side[1] = temp;
                                // Mirror of case 1: the old -X copy moves three offsets up to
                                // become the new +X side tile.
                                side[0].localPosition += new Vector3(tileOffsetSide * 3, 0, 0);
                            }
                            break;
                    }

                    // Fix camera angle
                    Window3DGeneric<int>.CameraSetViewPoint(this.leaveViewData.viewPointIndex, this.leaveViewData.directionIndex);

                    //calculate transform diff
                    var lPos = Window3DGeneric<int>.GetVieportPos(this.leaveViewData.viewPointIndex);
                    // diff is left position minus new position, so it points from where the camera
                    // arrived back to where it started.
                    var nPos = Window3DGeneric<int>.GetVieportPos(viewportEventData.viewPointIndex);
                    var diff = lPos - nPos;

                    var bcsDif = Mathf.Abs(diff.z);
                    var nowDif = Mathf.Abs(diff.x);

                    // The larger absolute component decides the axis; a tie counts as a side step.
                    // Example: left at Z 5 and arrived at Z 0 gives diff (0,0,5) and increments
                    // stepsForward.
                    if (bcsDif > nowDif) //forward/backward
                    {
                        if (diff.z > 0)
                        {
                            ++stepsForward;
                        }
                        else
                        {
                            --stepsForward;
                        }
                    }
                    else  //side
                    {
                        if (diff.x > 0)
                        {
                            ++stepsSide;
                        }
                        else
                        {
                            --stepsSide;
                        }
                    }

                    //move camera not to be seen
                    var value = cTransform.position + diff;
                    // Adds the same diff to cTransform, so in the example above its position moves
                    // 5 units along Z.
                    cTransform.position = value;
                    break;
            }
        }

        private void OnDestroy()
        {
            // Unregisters so the static listener list no longer calls into this destroyed
            // component.
            Window3DGeneric<int>.CameraViewpointListenerRemove(OnCameraViewPointEvent);
        }
    }

}
