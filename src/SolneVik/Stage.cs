using System;
using LitJson;
using UnityEngine;

namespace SolneVik
{
	/// <summary>
	/// ステージデータ(視点・方向・パス・接続・ブロックイベント・カメラアニメーション)
	/// ---
	/// The data of a stage scene is read from the TextAsset Resources/Stage/SCENE_NAME (JSON). Each
	/// record is a list of the raw integers that the SifData constructor of its type takes, in the
	/// same order, so SifData does the unit conversion:
	///   "currentViewNo", "currentDir"  the viewpoint and direction the stage starts at
	///   "connect"        [no, view1, view2, viewDir1, viewDir2, modeFlag, pathId, pathNum]
	///   "path"           [no, totalDistance, [[22 PathKeyData values], ...]]
	///   "viewPoint"      [no, flag, blockId, posX, posY, posZ, rotX, rotY, rotZ, dir1, dir2, dir3, dir4]
	///   "viewPointEvent" [no, arrive1..4, leave1..4, upEventId, downEventId, menuItemNo, attr, strId]
	///   "dir"            [no, enabled, advance, pathNo, animEnabled, animNo, dispLimitFlag, degreeY, degreeX, nSelectables, [blockEventIds]]
	///   "blockEvent"     [blockId, modelId, "modelName", eventId, attr, "name"]
	///   "animation"      [no, lastFrame, endBehavior, endViewDir, endViewPoint, field, obCloseFrame, obstacle, obStartFrame, [[15 AnimationKeyData values], ...]]
	/// viewPointEvent is indexed by viewpoint number, so it holds one entry per viewpoint.
	/// </summary>
	public static class Stage
	{
		private const string RESOURCE_FOLDER = "Stage/";

		/// <summary>
		/// One stage's data. A struct, so a copy keeps its own CurrentViewNo and CurrentDir while the
		/// record arrays are shared between copies.
		/// </summary>
		public struct Data
		{
			public int CurrentViewNo;
			public int CurrentDir;

			public SifData.ConnectData[] connectData;
			public SifData.PathData[] pathData;
			public SifData.ViewPointData[] viewPointData;
			public SifData.ViewPointEventData[] viewPointEventData;
			public SifData.DirData[] dirData;
			public SifData.BlockEventData[] blockEventData;
			public SifData.AnimationData[] animationData;

			public int AnimationDataLength
			{
				get { return animationData.Length; }
			}

			public SifData.ConnectData GetConnectData(int index)
			{
				return connectData[index];
			}

			public SifData.PathData GetPathData(int index)
			{
				return pathData[index];
			}

			public SifData.ViewPointData GetViewPointData(int index)
			{
				return viewPointData[index];
			}

			public void SetViewPointData(int index, SifData.ViewPointData data)
			{
				viewPointData[index] = data;
			}

			public SifData.ViewPointEventData GetViewPointEventData(int viewPointIndex)
			{
				return viewPointEventData[viewPointIndex];
			}

			public SifData.DirData GetDirData(int index)
			{
				return dirData[index];
			}

			public void SetDirData(int index, SifData.DirData data)
			{
				dirData[index] = data;
			}

			public int[] GetBlockEventIndexList(int dirIndex)
			{
				return dirData[dirIndex].blockEventDataId;
			}

			public SifData.BlockEventData GetBlockEventData(int index)
			{
				return blockEventData[index];
			}

			public void SetBlockEventData(int index, SifData.BlockEventData data)
			{
				blockEventData[index] = data;
			}

			public SifData.AnimationData GetAnimationData(int index)
			{
				return animationData[index];
			}
		}

		/// <summary>
		/// ステージデータの読み込み
		/// The scene path gives the resource name (the file name without extension).
		/// </summary>
		public static void LoadStageData(string scenePath, Action<Data> onLoaded)
		{
			string name = System.IO.Path.GetFileNameWithoutExtension(scenePath);
			TextAsset textAsset = Resources.Load<TextAsset>(RESOURCE_FOLDER + name);
			onLoaded(Parse(JsonMapper.ToObject(textAsset.text)));
		}

		private static Data Parse(JsonData json)
		{
			Data data = new Data();
			data.CurrentViewNo = (int)json["currentViewNo"];
			data.CurrentDir = (int)json["currentDir"];

			//接続
			JsonData list = json["connect"];
			data.connectData = new SifData.ConnectData[list.Count];
			for (int i = 0; i < list.Count; i++) {
				JsonData v = list[i];
				data.connectData[i] = new SifData.ConnectData((int)v[0], (int)v[1], (int)v[2], (int)v[3], (int)v[4], (int)v[5], (int)v[6], (int)v[7]);
			}

			//パス
			list = json["path"];
			data.pathData = new SifData.PathData[list.Count];
			for (int i = 0; i < list.Count; i++) {
				JsonData v = list[i];
				JsonData keys = v[2];
				SifData.PathData path = new SifData.PathData((int)v[0], keys.Count, (int)v[1]);
				for (int k = 0; k < keys.Count; k++) {
					JsonData kv = keys[k];
					path.SetPathKeyData(k, new SifData.PathKeyData((int)kv[0], (int)kv[1], (int)kv[2], (int)kv[3], (int)kv[4], (int)kv[5], (int)kv[6],
						(int)kv[7], (int)kv[8], (int)kv[9], (int)kv[10], (int)kv[11], (int)kv[12], (int)kv[13], (int)kv[14],
						(int)kv[15], (int)kv[16], (int)kv[17], (int)kv[18], (int)kv[19], (int)kv[20], (int)kv[21]));
				}
				data.pathData[i] = path;
			}

			//視点
			list = json["viewPoint"];
			data.viewPointData = new SifData.ViewPointData[list.Count];
			for (int i = 0; i < list.Count; i++) {
				JsonData v = list[i];
				data.viewPointData[i] = new SifData.ViewPointData((int)v[0], (int)v[1], (int)v[2], (int)v[3], (int)v[4], (int)v[5], (int)v[6],
					(int)v[7], (int)v[8], (int)v[9], (int)v[10], (int)v[11], (int)v[12]);
			}

			//視点イベント
			list = json["viewPointEvent"];
			data.viewPointEventData = new SifData.ViewPointEventData[list.Count];
			for (int i = 0; i < list.Count; i++) {
				JsonData v = list[i];
				data.viewPointEventData[i] = new SifData.ViewPointEventData((int)v[0], (int)v[1], (int)v[2], (int)v[3], (int)v[4], (int)v[5], (int)v[6],
					(int)v[7], (int)v[8], (int)v[9], (int)v[10], (int)v[11], (int)v[12], (int)v[13]);
			}

			//方向
			list = json["dir"];
			data.dirData = new SifData.DirData[list.Count];
			for (int i = 0; i < list.Count; i++) {
				JsonData v = list[i];
				JsonData ids = v[10];
				int[] blockEventDataId = new int[ids.Count];
				for (int k = 0; k < ids.Count; k++) {
					blockEventDataId[k] = (int)ids[k];
				}
				data.dirData[i] = new SifData.DirData((int)v[0], (int)v[1], (int)v[2], (int)v[3], (int)v[4], (int)v[5], (uint)(int)v[6],
					(int)v[7], (int)v[8], (int)v[9], blockEventDataId);
			}

			//ブロックイベント
			list = json["blockEvent"];
			data.blockEventData = new SifData.BlockEventData[list.Count];
			for (int i = 0; i < list.Count; i++) {
				JsonData v = list[i];
				data.blockEventData[i] = new SifData.BlockEventData((int)v[0], (int)v[1], (string)v[2], (int)v[3], (int)v[4], (string)v[5]);
			}

			//カメラアニメーション
			list = json["animation"];
			data.animationData = new SifData.AnimationData[list.Count];
			for (int i = 0; i < list.Count; i++) {
				JsonData v = list[i];
				JsonData keys = v[9];
				SifData.AnimationData anim = new SifData.AnimationData((int)v[0], keys.Count, (int)v[1], (int)v[2], (int)v[3], (int)v[4],
					(int)v[5], (int)v[6], (int)v[7], (int)v[8]);
				for (int k = 0; k < keys.Count; k++) {
					JsonData kv = keys[k];
					anim.SetAnimationKeyData(k, new SifData.AnimationKeyData((int)kv[0], (int)kv[1], (int)kv[2], (int)kv[3], (int)kv[4], (int)kv[5],
						(int)kv[6], (int)kv[7], (int)kv[8], (int)kv[9], (int)kv[10], (int)kv[11], (int)kv[12], (int)kv[13], (int)kv[14]));
				}
				data.animationData[i] = anim;
			}

			return data;
		}
	}
}
