/*
 * Holds the parsed parts of a standard MIDI file: meta events, channel events, and a container
 * with the file's division and its tracks. MetaEvent decodes its payload when it is built, and
 * only the text and tempo types carry a value.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace SmfLite
{
    public struct MetaEvent
    {
        public MetaEventType type;
        private byte textByte;
        private float floatValue;

        public MetaEvent(MetaEventType type, byte[] data)
        {
            this.type = type;
            textByte = 0;
            floatValue = 0;

            switch (type)
            {
                case MetaEventType.TEXT:
                    // The text is read as a decimal number. "12" gives 12, while text that is not
                    // a number from 0 to 255 leaves textByte at 0.
                    byte.TryParse(Encoding.ASCII.GetString(data), out textByte);
                    break;
                case MetaEventType.TEMPO:
                    var a = data[0];
                    var b = data[1];
                    var c = data[2];
                    // A tempo is three big-endian bytes giving microseconds per quarter note, and
                    // the result is beats per minute. 500000 microseconds gives 60000000 / 500000
                    // = 120.
                    floatValue = 60000000f / (((int)c & 0xFF) | (((int)b & 0xFF) << 8) | (((int)a & 0xFF) << 16));
                    break;
            }
        }

        public byte GetTextByte()
        {
            return textByte;
        }

        public float GetFloat()
        {
            return floatValue;
        }

        public override string ToString()
        {
            return "[" + type + "]";
        }
    }

    public struct MidiEvent
    {
        public MidiEventType type;
        public byte channel;
        public byte data1;
        public byte data2;

        public MidiEvent(MidiEventType status, byte channel, byte data1, byte data2)
        {
            this.type = status;
            this.channel = channel;
            this.data1 = data1;
            this.data2 = data2;
        }

        public override string ToString()
        {
            // The channel is not included in the text.
            return "[" + type + "," + data1 + "," + data2 + "]";
        }
    }

    public struct MidiFileContainer
    {
        public int division;
        public List<MidiTrack> tracks;

        public MidiFileContainer(int division, List<MidiTrack> tracks)
        {
            this.division = division;
            this.tracks = tracks;
        }

        public override string ToString()
        {
            // The division is followed by each track's own text, with no separator between tracks.
            var s = division.ToString() + ",";
            foreach (var e in tracks)
            {
                s += e;
            }
            return s;
        }
    }
}
