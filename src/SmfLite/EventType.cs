namespace SmfLite
{
    /// <summary>
    /// Which dictionary of a MidiTrack an event id belongs to.
    /// </summary>
    public enum EventType
    {
        MIDI,
        META,
    }

    /// <summary>
    /// Channel messages kept from a file; the value is the status byte's upper four bits.
    /// </summary>
    public enum MidiEventType
    {
        NOTE_OFF = 0x80,
        NOTE_ON = 0x90,
    }

    /// <summary>
    /// Meta events kept from a file; the value is the meta type byte.
    /// </summary>
    public enum MetaEventType
    {
        TEXT = 0x01,
        TEMPO = 0x51,
    }
}
