/// <summary>
/// Where a portrait is placed by FaceManager.SetFacePosition; each value is the slot id of
/// FilmWindowManager it stands for.
/// </summary>
public enum FacePosition {
	C = FilmWindowManager.FACE_MESUC_POS,
}
