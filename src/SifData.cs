/*
 * Record types for connections, paths with key points, viewpoints, viewpoint events, per-direction
 * data, block events and animations with keys. SifData itself declares no fields or methods and
 * only nests these structs. Most constructors take raw integers and convert them. Positions are
 * divided by 1000 with one axis negated, and angles in units of 0x1000 per full turn become
 * degrees. Path and animation records allocate their key arrays in the constructor and are filled
 * slot by slot afterwards.
 */
using UnityEngine;

public class SifData : MonoBehaviour
{

  /// <summary>
  /// Stores its eight integers exactly as passed; unlike most other records here, it applies no
  /// unit conversion.
  /// </summary>
  public struct ConnectData
  {
    public int no;      // n
    public int view1;     // 接続下１
    public int view2;     // 接続下２
    public int viewDir1;    // 接続下１の方向
    public int viewDir2;    // 接続下２の方向
    public int modeFlag;    // modeFlag
    public int pathId;      // path_id
    public int pathNum;     // path_num

    public ConnectData(int _no, int _view1, int _view2, int _viewDir1, int _viewDir2, int _modeFlag,
      int _pathId, int _pathNum)
    {
      no = _no;
      view1 = _view1;
      view2 = _view2;
      viewDir1 = _viewDir1;
      viewDir2 = _viewDir2;
      modeFlag = _modeFlag;
      pathId = _pathId;
      pathNum = _pathNum;
    }
  }

  /// <summary>
  /// A path with a fixed number of key points; keyData gets keyNum slots in the constructor and is
  /// filled afterwards with SetPathKeyData.
  /// </summary>
  public struct PathData
  {
    public int no;
    public int keyNum;    // key_n
    public int totalDistance; // total_distance
    public PathKeyData[] keyData;

    public PathData(int _no, int _keyNum, int _totalDistance)
    {
      no = _no;
      keyNum = _keyNum;
      totalDistance = _totalDistance;
      // A keyNum of zero gives an empty array, while a negative keyNum throws here.
      keyData = new PathKeyData[keyNum];
    }

    /// <summary>
    /// keyNo must lie in 0..keyNum-1. keyData is an array reference, so the write is seen by every
    /// copy of this struct that shares it. A default PathData has a null keyData and throws here.
    /// </summary>
    public void SetPathKeyData(int keyNo, PathKeyData _keyData)
    {
      keyData[keyNo] = _keyData;
    }
  }

  public struct PathKeyData
  {
    public int distance;
    public int threshold;
    public float posX;
    public float posY;
    public float posZ;
    public float rotX;
    public float rotY;
    public float rotZ;
    public float protX;
    public float protY;
    public float protZ;
    public int turnDist;
    public float centerX;
    public float centerY;
    public float centerZ;
    public float centerRotX;
    public float centerRotY;
    public float centerRotZ;
    public int startDeg;
    public int endDeg;
    public int radius;
    public int flag;

    /// <summary>
    /// Positions and centers are divided by 1000 (2500 becomes 2.5) with Y negated. Every angle
    /// uses 0x1000 units per turn, so 1024 becomes 90 degrees. distance, threshold, turnDist,
    /// startDeg, endDeg, radius and flag are stored unchanged.
    /// </summary>
    public PathKeyData(int _distance, int _threshold, int _posX, int _posY, int _posZ, int _rotX, int _rotY,
      int _rotZ, int _protX, int _protY, int _protZ, int _turnDist, int _centerX, int _centerY, int _centerZ,
      int _centerRotX, int _centerRotY, int _centerRotZ, int _startDeg, int _endDeg, int _radius, int _flag)
    {
      distance = _distance;
      threshold = _threshold;
      posX = (float)_posX / 1000.0f;
      // Y is flipped here, whereas ViewPointData and AnimationKeyData flip X instead.
      posY = (float)_posY / 1000.0f * -1.0f;
      posZ = (float)_posZ / 1000.0f;
      rotX = (float)_rotX * 360.0f / 0x1000;
      rotY = (float)_rotY * 360.0f / 0x1000;
      rotZ = (float)_rotZ * 360.0f / 0x1000;
      protX = (float)_protX * 360.0f / 0x1000;
      protY = (float)_protY * 360.0f / 0x1000;
      protZ = (float)_protZ * 360.0f / 0x1000;
      turnDist = _turnDist;
      centerX = (float)_centerX / 1000.0f;
      centerY = (float)_centerY / 1000.0f * -1.0f;
      centerZ = (float)_centerZ / 1000.0f;
      centerRotX = (float)_centerRotX * 360.0f / 0x1000;
      centerRotY = (float)_centerRotY * 360.0f / 0x1000;
      centerRotZ = (float)_centerRotZ * 360.0f / 0x1000;
      startDeg = _startDeg;
      endDeg = _endDeg;
      radius = _radius;
      flag = _flag;
    }
  }

  public struct ViewPointData
  {
    public int no;
    public int flag;
    public int blockId;
    public float posX;    // pos_x
    public float posY;    // pos_y
    public float posZ;    // pos_z
    public float rotX;    // rot_x
    public float rotY;    // rot_y
    public float rotZ;    // rot_z
    public int[] dirDataNo;

    /// <summary>
    /// Same scaling as PathKeyData, except that X is negated rather than Y: a _posX of 1200 gives
    /// posX -1.2.
    /// </summary>
    public ViewPointData(int _no, int _flag, int _blockId, int _posX, int _posY, int _posZ, int _rotX, int _rotY, int _rotZ,
      int _dirDataNo1, int _dirDataNo2, int _dirDataNo3, int _dirDataNo4)
    {
      no = _no;
      flag = _flag;
      blockId = _blockId;
      posX = (float)_posX / 1000.0f * -1.0f;
      posY = (float)_posY / 1000.0f;
      posZ = (float)_posZ / 1000.0f;
      rotX = (float)_rotX * 360.0f / 0x1000;
      rotY = (float)_rotY * 360.0f / 0x1000;
      rotZ = (float)_rotZ * 360.0f / 0x1000;
      // There are always four direction slots, filled in argument order.
      dirDataNo = new int[4];
      dirDataNo[0] = _dirDataNo1;
      dirDataNo[1] = _dirDataNo2;
      dirDataNo[2] = _dirDataNo3;
      dirDataNo[3] = _dirDataNo4;
    }

    /// <summary>
    /// Returns the already converted coordinates, so no further scaling or flip is applied.
    /// </summary>
    public Vector3 GetPosition()
    {
      return new Vector3(posX, posY, posZ);
    }

  }

  public struct ViewPointEventData
  {
    public int no;
    public int[] arriveEventId; // arrive_event_id
    public int[] leaveEventId;  // leave_event_id
    public int upEventId;       // up_event_id
    public int downEventId;     // down_event_id
    public int menuItemNo;      //menu_item_no
    public int attr;            // attr
    public int strId;           // str_id

    /// <summary>
    /// The four arrive ids and four leave ids are packed into fixed four-element arrays in argument
    /// order.
    /// </summary>
    public ViewPointEventData(int _no, int _arriveEventId1,
            int _arriveEventId2, int _arriveEventId3, int _arriveEventId4,
            int _leaveEventId1, int _leaveEventId2, int _leaveEventId3,
            int _leaveEventId4, int _upEventId, int _downEventId,
            int _menuItemNo, int _attr, int _strId)
    {
      no = _no;
      arriveEventId = new int[4];
      leaveEventId = new int[4];
      arriveEventId[0] = _arriveEventId1;
      arriveEventId[1] = _arriveEventId2;
      arriveEventId[2] = _arriveEventId3;
      arriveEventId[3] = _arriveEventId4;
      leaveEventId[0] = _leaveEventId1;
      leaveEventId[1] = _leaveEventId2;
      leaveEventId[2] = _leaveEventId3;
      leaveEventId[3] = _leaveEventId4;
      upEventId = _upEventId;
      downEventId = _downEventId;
      menuItemNo = _menuItemNo;
      attr = _attr;
      strId = _strId;
    }

  }

  public struct DirData
  {
    public int no;
    public bool enabled;    // error
    public int advance;     // advance_ctrl
    public int pathNo;      // path_no
    public bool animEnabled;  // anim_on
    public int animNo;      // anim_no
    public uint dispLimitFlag;  // disp_limit_flag
    public float degreeY;   // _direction
    public float degreeX;   // _direction
    public int nSelectables;
    public int[] blockEventDataId;  // block_event_data

    /// <summary>
    /// Flags are true only for exactly 1, so 2 or -1 read as false. blockEventDataId keeps the
    /// passed array itself.
    /// </summary>
    public DirData(int _no, int _enabled, int _advance, int _pathNo,
        int _animEnabled, int _animNo, uint _dispLimitFlag, int _degreeY, int _degreeX,
        int _nSelectables, int[] _blockEventDataId)
    {
      no = _no;
      enabled = _enabled == 1;
      advance = _advance;
      pathNo = _pathNo;
      animEnabled = _animEnabled == 1;
      animNo = _animNo;
      dispLimitFlag = _dispLimitFlag;
      // Y is offset by half a turn before conversion: _degreeY 0 gives 180, 1024 gives 270, and
      // 2048 gives 360 rather than wrapping to 0.
      degreeY = 360.0f * ((float)(_degreeY + 2048) / 0x1000);
      // X has no offset, so 512 gives 45 degrees.
      degreeX = _degreeX * 360.0f / 0x1000;
      nSelectables = _nSelectables;
      blockEventDataId = _blockEventDataId;
    }
  }

  public struct BlockEventData
  {
    public int blockId;   // block_id
    public int modelId;   // model_id
    public string modelName;    // model_name
    public int eventId;   // event_id
    public int attr;      // attr
    public string name;   // name_str_code

    public BlockEventData(int _blockId, int _modelId, string _modelName, int _eventId, int _attr, string _name)
    {
      blockId = _blockId;
      modelId = _modelId;
      modelName = _modelName;
      eventId = _eventId;
      attr = _attr;
      name = _name;
    }
  }

  public struct AnimationData
  {
    public int no;
    public int keyNum;
    public int lastFrame;   // last_frame
    public int endBehavior; // end_behavior
    public int endViewDir;  // end_view_dir
    public int endViewPoint;  // end_view_point
    public int field;     // field
    public int obCloseFrame;  // ob_close_frame
    public int obstacle;    // obstacle
    public int obStartFrame;  // ob_closestart_frame
    public AnimationKeyData[] keyData;

    /// <summary>
    /// keyData is sized to keyNum here and filled through SetAnimationKeyData; the frame and field
    /// values stay raw integers.
    /// </summary>
    public AnimationData(int _no, int _keyNum, int _lastFrame, int _endBehavior,
            int _endViewDir, int _endViewPoint, int _field, int _obCloseFrame,
            int _obstacle, int _obStartFrame)
    {
      no = _no;
      keyNum = _keyNum;
      lastFrame = _lastFrame;
      endBehavior = _endBehavior;
      endViewDir = _endViewDir;
      endViewPoint = _endViewPoint;
      field = _field;
      obCloseFrame = _obCloseFrame;
      obstacle = _obstacle;
      obStartFrame = _obStartFrame;
      keyData = new AnimationKeyData[keyNum];
    }

    /// <summary>
    /// index must be below keyNum; as with SetPathKeyData, the write lands in the array shared by
    /// every copy of the struct.
    /// </summary>
    public void SetAnimationKeyData(int index, AnimationKeyData _keyData)
    {
      keyData[index] = _keyData;
    }
  }

  public struct AnimationKeyData
  {
    public int no;
    public int distance;
    public int interpolate;
    public float posX;
    public float posY;
    public float posZ;
    public float rotX;
    public float rotY;
    public float rotZ;
    // using ROT controller
    public float rposX;
    public float rposY;
    public float rposZ;
    public float rrotX;
    public float rrotY;
    public float rrotZ;

    /// <summary>
    /// Positions are divided by 1000 with X negated, rotX is negated after scaling, rotY is offset
    /// by half a turn (_rotY 0 gives 180), and rotZ is only scaled. rposX through rrotZ get the
    /// identical treatment.
    /// </summary>
    public AnimationKeyData(int _no, int _distance, int _interpolate, int _posX, int _posY, int _posZ,
      int _rotX, int _rotY, int _rotZ, int _rposX, int _rposY, int _rposZ, int _rrotX, int _rrotY, int _rrotZ)
    {
      no = _no;
      distance = _distance;
      interpolate = _interpolate;
      posX = (float)_posX / 1000.0f * -1.0f;
      posY = (float)_posY / 1000.0f;
      posZ = (float)_posZ / 1000.0f;
      // A _rotX of 1024 gives -90.
      rotX = (float)_rotX * 360.0f / 0x1000 * -1.0f;
      rotY = 360.0f * ((float)(_rotY + 2048) / 0x1000);
      rotZ = (float)_rotZ * 360.0f / 0x1000;
      rposX = (float)_rposX / 1000.0f * -1.0f;
      rposY = (float)_rposY / 1000.0f;
      rposZ = (float)_rposZ / 1000.0f;
      rrotX = (float)_rrotX * 360.0f / 0x1000 * -1.0f;
      rrotY = 360.0f * ((float)(_rrotY + 2048) / 0x1000);
      rrotZ = (float)_rrotZ * 360.0f / 0x1000;
    }

    /// <summary>
    /// Stores values already in scene units and degrees unchanged, so raw integers cast to float
    /// would skip the scaling and flips of the other constructor.
    /// </summary>
    public AnimationKeyData(int _no, int _distance, int _interpolate, float _posX, float _posY, float _posZ,
      float _rotX, float _rotY, float _rotZ, float _rposX, float _rposY, float _rposZ, float _rrotX, float _rrotY, float _rrotZ)
    {
      no = _no;
      distance = _distance;
      interpolate = _interpolate;
      posX = _posX;
      posY = _posY;
      posZ = _posZ;
      rotX = _rotX;
      rotY = _rotY;
      rotZ = _rotZ;
      rposX = _rposX;
      rposY = _rposY;
      rposZ = _rposZ;
      rrotX = _rrotX;
      rrotY = _rrotY;
      rrotZ = _rrotZ;
    }

  }

}
