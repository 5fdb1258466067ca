/*
 * Fills the m_mapData entries at indices 30 to 34 with fixed minimap layouts, one private method
 * per entry. Each InitNN method runs the same steps in the same order: size the entry's rect,
 * place its point and set it to eStandby, then set routeNum and pass route slots 0 to 4 to
 * SetRoute, set lineNameNum and pass label slots 0 to 9 to SetLineName, then set lineNum and pass
 * line slots 0 to 15 to SetLine. Each slot index in those ranges is passed explicitly, including
 * the unused ones, which get Color.clear, Vector2.zero and zero sizes. The methods share nothing
 * but m_mapData and those three helpers, and none reads what another wrote, so their relative call
 * order does not affect the result.
 */
using UnityEngine;

public partial class MapData : MonoBehaviour
{
    /// <summary>
    /// Configures entry 30. The method number runs 22 ahead of the array index, so Init53 fills 31
    /// and so on up to Init56 filling 34; keep that offset in mind when adding or renumbering a
    /// layout.
    /// </summary>
    private void Init52()
    {
        // The rect size comes in two shapes across this file, 1176 by 768 (entries 30, 33, 34) and
        // 768 by 960 (entries 31, 32); each pairs with its own point position below.
        this.m_mapData[30].rect.width = 1176f;
        this.m_mapData[30].rect.height = 768f;
        this.m_mapData[30].pointData.m_pos = new Vector2(156f, -705f);
        // Every entry here starts its point in eStandby; anything that changes the point state
        // later works on what this line wrote.
        this.m_mapData[30].pointData.m_isState = MiniMapPoint.ePointState.eStandby;
        this.m_mapData[30].routeNum = 4;
        Color routeColor = Color.green;
        // In every filled SetRoute call the third argument is 0 or 1 and the fourth is from 1 to
        // 4, while the ninth is always 0f and the tenth repeats the fifth; for example slot 0 here
        // passes 38f in both places.
        this.SetRoute(this.m_mapData[30], 0, 1, 1, 8f, 38f, routeColor, new Vector2(180f, -0.001f), 0f, 38f, 0);
        this.SetRoute(this.m_mapData[30], 1, 0, 4, 4f, 160f, routeColor, new Vector2(180f, 30f), 0f, 160f, 0);
        this.SetRoute(this.m_mapData[30], 2, 1, 1, 4f, 221f, routeColor, new Vector2(20f, 30f), 0f, 221f, 0);
        // Cleared route slots pass zero for every number, Color.clear and Vector2.zero, so a slot
        // left over from earlier data is overwritten rather than kept.
        this.SetRoute(this.m_mapData[30], 3, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.SetRoute(this.m_mapData[30], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        // lineNameNum is written before the ten label slots; in this entry the four named labels
        // occupy slots 0 to 3 and the cleared ones follow.
        this.m_mapData[30].lineNameNum = 4;
        Color labelColor = new Color(0.25f, 0.25f, 0.25f);
        // Every SetLineName call passes 0 for its third, fourth and last arguments; only the
        // colour, the offset and the text differ between slots.
        this.SetLineName(this.m_mapData[30], 0, 0, 0, labelColor, new Vector2(108f, 100f), "route.CIRCLE", 0);
        this.SetLineName(this.m_mapData[30], 1, 0, 0, labelColor, new Vector2(90f, 140f), "route.A44", 0);
        this.SetLineName(this.m_mapData[30], 2, 0, 0, labelColor, new Vector2(80f, 80f), "babylon street", 0);
        this.SetLineName(this.m_mapData[30], 3, 0, 0, labelColor, new Vector2(36f, 239f), "prussian", 0);
        // Unused label slots get a single space as text, not an empty string, together with
        // Color.clear and Vector2.zero.
        this.SetLineName(this.m_mapData[30], 4, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[30], 5, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[30], 6, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[30], 7, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[30], 8, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[30], 9, 0, 0, Color.clear, Vector2.zero, " ", 0);
        // lineNum is 10 here and the ten line slots 0 to 9 carry lineColor; slots 10 to 15 are
        // cleared.
        this.m_mapData[30].lineNum = 10;
        Color lineColor = new Color(0.3764706f, 0.3764706f, 0.3764706f);
        // The tenth SetLine argument is the slot index times ten (slot 0 gets 0, slot 9 gets 90,
        // slot 15 gets 150) and the eleventh is always 10, in filled and cleared calls alike, so
        // inserting a line means renumbering both the index and this value for every later slot.
        this.SetLine(this.m_mapData[30], 0, 1, 2, 8f, 256f, lineColor, new Vector2(180f, 0f), 0, 10, 0);
        this.SetLine(this.m_mapData[30], 1, 0, 3, 4f, 160f, lineColor, new Vector2(20f, 30f), 10, 10, 0);
        this.SetLine(this.m_mapData[30], 2, 1, 1, 4f, 226f, lineColor, new Vector2(20f, 32f), 20, 10, 0);
        this.SetLine(this.m_mapData[30], 3, 0, 4, 2f, 100f, lineColor, new Vector2(80f, 200f), 30, 10, 0);
        this.SetLine(this.m_mapData[30], 4, 1, 2, 4f, 256f, lineColor, new Vector2(120f, 0f), 40, 10, 0);
        this.SetLine(this.m_mapData[30], 5, 0, 3, 2f, 80f, lineColor, new Vector2(0f, 120f), 50, 10, 0);
        this.SetLine(this.m_mapData[30], 6, 1, 1, 2f, 256f, lineColor, new Vector2(80f, 0f), 60, 10, 0);
        this.SetLine(this.m_mapData[30], 7, 1, 2, 2f, 76f, lineColor, new Vector2(70f, 180f), 70, 10, 0);
        this.SetLine(this.m_mapData[30], 8, 0, 4, 2f, 70f, lineColor, new Vector2(0f, 180f), 80, 10, 0);
        this.SetLine(this.m_mapData[30], 9, 1, 1, 2f, 180f, lineColor, new Vector2(40f, 0f), 90, 10, 0);
        // From here to slot 15 the lines are cleared but still keep the index-times-ten value, so
        // the sixteen calls are written the same way in every method.
        this.SetLine(this.m_mapData[30], 10, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 100, 10, 0);
        this.SetLine(this.m_mapData[30], 11, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 110, 10, 0);
        this.SetLine(this.m_mapData[30], 12, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 120, 10, 0);
        this.SetLine(this.m_mapData[30], 13, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 130, 10, 0);
        this.SetLine(this.m_mapData[30], 14, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 140, 10, 0);
        this.SetLine(this.m_mapData[30], 15, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 150, 10, 0);
    }

    /// <summary>
    /// Configures entry 31, the first of the two 768 by 960 layouts; Init54 reuses this rect and
    /// point position for entry 32.
    /// </summary>
    private void Init53()
    {
        this.m_mapData[31].rect.width = 768f;
        this.m_mapData[31].rect.height = 960f;
        this.m_mapData[31].pointData.m_pos = new Vector2(318f, -900f);
        this.m_mapData[31].pointData.m_isState = MiniMapPoint.ePointState.eStandby;
        // Only route slot 0 is filled here, so routeNum is 1 and slots 1 to 4 are cleared.
        this.m_mapData[31].routeNum = 1;
        Color routeColor = Color.green;
        // The fifth and tenth arguments both carry 60f, matching the pattern of every other filled
        // SetRoute call where the two are equal.
        this.SetRoute(this.m_mapData[31], 0, 1, 2, 2f, 60f, routeColor, new Vector2(50f, 314f), 0f, 60f, 0);
        this.SetRoute(this.m_mapData[31], 1, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.SetRoute(this.m_mapData[31], 2, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.SetRoute(this.m_mapData[31], 3, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.SetRoute(this.m_mapData[31], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        // Four labels, in slots 0 to 3; the remaining six slots are cleared with a single-space
        // text.
        this.m_mapData[31].lineNameNum = 4;
        Color labelColor = new Color(0.25f, 0.25f, 0.25f);
        this.SetLineName(this.m_mapData[31], 0, 0, 0, labelColor, new Vector2(24f, 6f), "route.CIRCLE", 0);
        this.SetLineName(this.m_mapData[31], 1, 0, 0, labelColor, new Vector2(30f, 240f), "public street", 0);
        this.SetLineName(this.m_mapData[31], 2, 0, 0, labelColor, new Vector2(20f, 146f), "industrial way", 0);
        this.SetLineName(this.m_mapData[31], 3, 0, 0, labelColor, new Vector2(62f, 300f), "typhoon", 0);
        this.SetLineName(this.m_mapData[31], 4, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[31], 5, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[31], 6, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[31], 7, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[31], 8, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[31], 9, 0, 0, Color.clear, Vector2.zero, " ", 0);
        // Six filled line slots, 0 to 5, matching lineNum; slots 6 to 15 are cleared.
        this.m_mapData[31].lineNum = 6;
        Color lineColor = new Color(0.3764706f, 0.3764706f, 0.3764706f);
        // The third and fourth arguments alternate between the 0 group (fourth 3 or 4) and the 1
        // group (fourth 1 or 2) down these lines, as in the other methods.
        this.SetLine(this.m_mapData[31], 0, 0, 3, 8f, 128f, lineColor, new Vector2(0f, 20f), 0, 10, 0);
        this.SetLine(this.m_mapData[31], 1, 1, 2, 2f, 300f, lineColor, new Vector2(50f, 20f), 10, 10, 0);
        this.SetLine(this.m_mapData[31], 2, 0, 4, 2f, 128f, lineColor, new Vector2(0f, 160f), 20, 10, 0);
        this.SetLine(this.m_mapData[31], 3, 1, 1, 2f, 85f, lineColor, new Vector2(90f, 20f), 30, 10, 0);
        this.SetLine(this.m_mapData[31], 4, 0, 4, 2f, 90f, lineColor, new Vector2(0f, 101f), 40, 10, 0);
        this.SetLine(this.m_mapData[31], 5, 1, 2, 2f, 220f, lineColor, new Vector2(15f, 102f), 50, 10, 0);
        // Cleared line slots still pass the slot-times-ten value, here 60 for slot 6.
        this.SetLine(this.m_mapData[31], 6, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 60, 10, 0);
        this.SetLine(this.m_mapData[31], 7, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 70, 10, 0);
        this.SetLine(this.m_mapData[31], 8, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 80, 10, 0);
        this.SetLine(this.m_mapData[31], 9, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 90, 10, 0);
        this.SetLine(this.m_mapData[31], 10, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 100, 10, 0);
        this.SetLine(this.m_mapData[31], 11, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 110, 10, 0);
        this.SetLine(this.m_mapData[31], 12, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 120, 10, 0);
        this.SetLine(this.m_mapData[31], 13, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 130, 10, 0);
        this.SetLine(this.m_mapData[31], 14, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 140, 10, 0);
        this.SetLine(this.m_mapData[31], 15, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 150, 10, 0);
    }

    /// <summary>
    /// Configures entry 32 with the same rect size and point position as entry 31 but its own
    /// route, labels and lines.
    /// </summary>
    private void Init54()
    {
        // Same 768 by 960 size and point position as Init53, so a change to one of these two
        // shapes has to be made in both methods to keep them equal.
        this.m_mapData[32].rect.width = 768f;
        this.m_mapData[32].rect.height = 960f;
        this.m_mapData[32].pointData.m_pos = new Vector2(318f, -900f);
        this.m_mapData[32].pointData.m_isState = MiniMapPoint.ePointState.eStandby;
        this.m_mapData[32].routeNum = 1;
        Color routeColor = Color.green;
        // The only filled route in this entry; fifth and tenth arguments are both 294f.
        this.SetRoute(this.m_mapData[32], 0, 1, 1, 2f, 294f, routeColor, new Vector2(50f, 20f), 0f, 294f, 0);
        this.SetRoute(this.m_mapData[32], 1, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.SetRoute(this.m_mapData[32], 2, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.SetRoute(this.m_mapData[32], 3, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.SetRoute(this.m_mapData[32], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        // lineNameNum is 3 here, one fewer than the other entries in this file, and slots 0 to 2
        // carry the names.
        this.m_mapData[32].lineNameNum = 3;
        Color labelColor = new Color(0.25f, 0.25f, 0.25f);
        this.SetLineName(this.m_mapData[32], 0, 0, 0, labelColor, new Vector2(54f, 20f), "typhoon", 0);
        this.SetLineName(this.m_mapData[32], 1, 0, 0, labelColor, new Vector2(12f, 160f), "public street", 0);
        this.SetLineName(this.m_mapData[32], 2, 0, 0, labelColor, new Vector2(32f, 280f), "apricot square", 0);
        this.SetLineName(this.m_mapData[32], 3, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[32], 4, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[32], 5, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[32], 6, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[32], 7, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[32], 8, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[32], 9, 0, 0, Color.clear, Vector2.zero, " ", 0);
        // Four filled line slots, 0 to 3, matching lineNum.
        this.m_mapData[32].lineNum = 4;
        Color lineColor = new Color(0.3764706f, 0.3764706f, 0.3764706f);
        // Slot 0 passes 320f, the largest fifth argument among the SetLine calls in this file.
        this.SetLine(this.m_mapData[32], 0, 1, 2, 2f, 320f, lineColor, new Vector2(50f, 0f), 0, 10, 0);
        this.SetLine(this.m_mapData[32], 1, 0, 4, 2f, 113f, lineColor, new Vector2(15f, 60f), 10, 10, 0);
        this.SetLine(this.m_mapData[32], 2, 1, 1, 2f, 220f, lineColor, new Vector2(15f, 0f), 20, 10, 0);
        this.SetLine(this.m_mapData[32], 3, 0, 3, 2f, 128f, lineColor, new Vector2(0f, 220f), 30, 10, 0);
        // Slots 4 to 15 are cleared with zero sizes but still receive 40 through 150 as their
        // tenth argument.
        this.SetLine(this.m_mapData[32], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 40, 10, 0);
        this.SetLine(this.m_mapData[32], 5, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 50, 10, 0);
        this.SetLine(this.m_mapData[32], 6, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 60, 10, 0);
        this.SetLine(this.m_mapData[32], 7, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 70, 10, 0);
        this.SetLine(this.m_mapData[32], 8, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 80, 10, 0);
        this.SetLine(this.m_mapData[32], 9, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 90, 10, 0);
        this.SetLine(this.m_mapData[32], 10, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 100, 10, 0);
        this.SetLine(this.m_mapData[32], 11, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 110, 10, 0);
        this.SetLine(this.m_mapData[32], 12, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 120, 10, 0);
        this.SetLine(this.m_mapData[32], 13, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 130, 10, 0);
        this.SetLine(this.m_mapData[32], 14, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 140, 10, 0);
        this.SetLine(this.m_mapData[32], 15, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 150, 10, 0);
    }

    /// <summary>
    /// Configures entry 33; Init56 writes the same rect, point, labels and lines into entry 34 and
    /// differs only in its routes.
    /// </summary>
    private void Init55()
    {
        this.m_mapData[33].rect.width = 1176f;
        this.m_mapData[33].rect.height = 768f;
        // Entries 33 and 34 share this point position and the 1176 by 768 rect.
        this.m_mapData[33].pointData.m_pos = new Vector2(1020f, -60f);
        this.m_mapData[33].pointData.m_isState = MiniMapPoint.ePointState.eStandby;
        // Four filled route slots, 0 to 3, matching routeNum; only slot 4 is cleared.
        this.m_mapData[33].routeNum = 4;
        Color routeColor = Color.green;
        // The one SetRoute call where the tenth argument differs from the fifth: 57.99f against
        // 58f. The offset's x is 0.01f rather than 0.
        this.SetRoute(this.m_mapData[33], 0, 0, 3, 8f, 58f, routeColor, new Vector2(0.01f, 200f), 0f, 57.99f, 0);
        // Slots 0 and 1 pass 8f as the fourth numeric argument and slots 2 and 3 pass 2f, so
        // routes in one entry are not all given the same value there.
        this.SetRoute(this.m_mapData[33], 1, 1, 2, 8f, 92f, routeColor, new Vector2(50f, 200f), 0f, 92f, 0);
        this.SetRoute(this.m_mapData[33], 2, 0, 3, 2f, 124f, routeColor, new Vector2(58f, 108f), 0f, 124f, 0);
        this.SetRoute(this.m_mapData[33], 3, 1, 2, 2f, 88f, routeColor, new Vector2(180f, 108f), 0f, 88f, 0);
        this.SetRoute(this.m_mapData[33], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        // Four labels in slots 0 to 3; Init56 repeats the same texts and offsets.
        this.m_mapData[33].lineNameNum = 4;
        Color labelColor = new Color(0.25f, 0.25f, 0.25f);
        this.SetLineName(this.m_mapData[33], 0, 0, 0, labelColor, new Vector2(8f, 140f), "route.CIRCLE", 0);
        this.SetLineName(this.m_mapData[33], 1, 0, 0, labelColor, new Vector2(70f, 114f), "camellia street", 0);
        this.SetLineName(this.m_mapData[33], 2, 0, 0, labelColor, new Vector2(70f, 180f), "route.7", 0);
        // The comma is part of the label text passed to SetLineName, not a separator between two
        // arguments.
        this.SetLineName(this.m_mapData[33], 3, 0, 0, labelColor, new Vector2(88f, 36f), "apart,yamikumo", 0);
        this.SetLineName(this.m_mapData[33], 4, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[33], 5, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[33], 6, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[33], 7, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[33], 8, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[33], 9, 0, 0, Color.clear, Vector2.zero, " ", 0);
        // Seven filled line slots, 0 to 6, matching lineNum; Init56 uses the same seven.
        this.m_mapData[33].lineNum = 7;
        Color lineColor = new Color(0.3764706f, 0.3764706f, 0.3764706f);
        // Slots 0 and 1 pass 8f, slot 3 4f, slot 4 6f and the rest 2f, the widest spread of that
        // argument in one method here.
        this.SetLine(this.m_mapData[33], 0, 0, 3, 8f, 50f, lineColor, new Vector2(0f, 200f), 0, 10, 0);
        this.SetLine(this.m_mapData[33], 1, 1, 1, 8f, 216f, lineColor, new Vector2(50f, 0f), 10, 10, 0);
        this.SetLine(this.m_mapData[33], 2, 0, 4, 2f, 146f, lineColor, new Vector2(50f, 108f), 20, 10, 0);
        this.SetLine(this.m_mapData[33], 3, 1, 2, 4f, 140f, lineColor, new Vector2(54f, 200f), 30, 10, 0);
        this.SetLine(this.m_mapData[33], 4, 0, 3, 6f, 144f, lineColor, new Vector2(52f, 166f), 40, 10, 0);
        this.SetLine(this.m_mapData[33], 5, 1, 1, 2f, 168f, lineColor, new Vector2(100f, 0f), 50, 10, 0);
        this.SetLine(this.m_mapData[33], 6, 1, 2, 2f, 168f, lineColor, new Vector2(180f, 0f), 60, 10, 0);
        this.SetLine(this.m_mapData[33], 7, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 70, 10, 0);
        this.SetLine(this.m_mapData[33], 8, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 80, 10, 0);
        this.SetLine(this.m_mapData[33], 9, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 90, 10, 0);
        this.SetLine(this.m_mapData[33], 10, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 100, 10, 0);
        this.SetLine(this.m_mapData[33], 11, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 110, 10, 0);
        this.SetLine(this.m_mapData[33], 12, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 120, 10, 0);
        this.SetLine(this.m_mapData[33], 13, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 130, 10, 0);
        this.SetLine(this.m_mapData[33], 14, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 140, 10, 0);
        this.SetLine(this.m_mapData[33], 15, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 150, 10, 0);
    }

    /// <summary>
    /// Configures entry 34, identical to entry 33 except for the two route slots.
    /// </summary>
    private void Init56()
    {
        this.m_mapData[34].rect.width = 1176f;
        this.m_mapData[34].rect.height = 768f;
        // Same point position as Init55.
        this.m_mapData[34].pointData.m_pos = new Vector2(1020f, -60f);
        this.m_mapData[34].pointData.m_isState = MiniMapPoint.ePointState.eStandby;
        // Two filled route slots, 0 and 1, matching routeNum; slots 2 to 4 are cleared.
        this.m_mapData[34].routeNum = 2;
        Color routeColor = Color.green;
        // These two routes differ from Init55's four; nothing else in the method does.
        this.SetRoute(this.m_mapData[34], 0, 1, 1, 2f, 88f, routeColor, new Vector2(180f, 20f), 0f, 88f, 0);
        this.SetRoute(this.m_mapData[34], 1, 0, 4, 2f, 100f, routeColor, new Vector2(182f, 108f), 0f, 100f, 0);
        // Clearing slots 2 to 4 follows the same zero-size, Color.clear pattern as the other
        // methods.
        this.SetRoute(this.m_mapData[34], 2, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.SetRoute(this.m_mapData[34], 3, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.SetRoute(this.m_mapData[34], 4, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 0f, 0f, 0);
        this.m_mapData[34].lineNameNum = 4;
        Color labelColor = new Color(0.25f, 0.25f, 0.25f);
        // Labels are copied from Init55 value by value, so a change to one needs the same change
        // in the other to keep entries 33 and 34 in step.
        this.SetLineName(this.m_mapData[34], 0, 0, 0, labelColor, new Vector2(8f, 140f), "route.CIRCLE", 0);
        this.SetLineName(this.m_mapData[34], 1, 0, 0, labelColor, new Vector2(70f, 114f), "camellia street", 0);
        this.SetLineName(this.m_mapData[34], 2, 0, 0, labelColor, new Vector2(70f, 180f), "route.7", 0);
        this.SetLineName(this.m_mapData[34], 3, 0, 0, labelColor, new Vector2(88f, 36f), "apart,yamikumo", 0);
        this.SetLineName(this.m_mapData[34], 4, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[34], 5, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[34], 6, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[34], 7, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[34], 8, 0, 0, Color.clear, Vector2.zero, " ", 0);
        this.SetLineName(this.m_mapData[34], 9, 0, 0, Color.clear, Vector2.zero, " ", 0);
        // Seven line slots again, the same as entry 33.
        this.m_mapData[34].lineNum = 7;
        Color lineColor = new Color(0.3764706f, 0.3764706f, 0.3764706f);
        // The SetLine calls for slots 0 to 6 repeat Init55 argument for argument.
        this.SetLine(this.m_mapData[34], 0, 0, 3, 8f, 50f, lineColor, new Vector2(0f, 200f), 0, 10, 0);
        this.SetLine(this.m_mapData[34], 1, 1, 1, 8f, 216f, lineColor, new Vector2(50f, 0f), 10, 10, 0);
        this.SetLine(this.m_mapData[34], 2, 0, 4, 2f, 146f, lineColor, new Vector2(50f, 108f), 20, 10, 0);
        this.SetLine(this.m_mapData[34], 3, 1, 2, 4f, 140f, lineColor, new Vector2(54f, 200f), 30, 10, 0);
        this.SetLine(this.m_mapData[34], 4, 0, 3, 6f, 144f, lineColor, new Vector2(52f, 166f), 40, 10, 0);
        this.SetLine(this.m_mapData[34], 5, 1, 1, 2f, 168f, lineColor, new Vector2(100f, 0f), 50, 10, 0);
        this.SetLine(this.m_mapData[34], 6, 1, 2, 2f, 168f, lineColor, new Vector2(180f, 0f), 60, 10, 0);
        // Slots 7 to 15 are cleared; the last one passes 150, keeping the index-times-ten rule up
        // to the final slot.
        this.SetLine(this.m_mapData[34], 7, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 70, 10, 0);
        this.SetLine(this.m_mapData[34], 8, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 80, 10, 0);
        this.SetLine(this.m_mapData[34], 9, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 90, 10, 0);
        this.SetLine(this.m_mapData[34], 10, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 100, 10, 0);
        this.SetLine(this.m_mapData[34], 11, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 110, 10, 0);
        this.SetLine(this.m_mapData[34], 12, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 120, 10, 0);
        this.SetLine(this.m_mapData[34], 13, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 130, 10, 0);
        this.SetLine(this.m_mapData[34], 14, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 140, 10, 0);
        this.SetLine(this.m_mapData[34], 15, 0, 0, 0f, 0f, Color.clear, Vector2.zero, 150, 10, 0);
    }
}
