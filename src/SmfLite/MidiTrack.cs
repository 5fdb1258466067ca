/*
 * Stores a MIDI track as an ordered list of delta-time entries that point, by id, to MIDI or meta
 * events held in two id-keyed dictionaries. AddMidiEvent and AddMetaEvent draw ids from one shared
 * counter, so an id is unique across both dictionaries, and they append the pair in call order.
 * Readers walk the list and use each pair's eventType to choose between GetMidiEvent and
 * GetMetaEvent.
 */
#region

using System.Collections.Generic;

#endregion

namespace SmfLite
{
    public class MidiTrack
    {
        /// <summary>
        /// Starts at 0 and only grows, so ids are never reused within a track.
        /// </summary>
        private int nextId;

        private List<DeltaEventPair> sequence;
        private Dictionary<int, MetaEvent> metaEventDic;
        private Dictionary<int, MidiEvent> midiEventDic;

        public MidiTrack()
        {
            sequence = new List<DeltaEventPair>();
            midiEventDic = new Dictionary<int, MidiEvent>();
            metaEventDic = new Dictionary<int, MetaEvent>();
        }

        public List<DeltaEventPair>.Enumerator GetEnumerator()
        {
            return sequence.GetEnumerator();
        }

        public DeltaEventPair GetDeltaEventAtIndex( int index )
        {
            return sequence[index];
        }

        /// <summary>
        /// Throws KeyNotFoundException for an id that was never issued or that belongs to a meta
        /// event; GetMetaEvent behaves the same way for MIDI ids.
        /// </summary>
        public MidiEvent GetMidiEvent( int id )
        {
            return midiEventDic[id];
        }

        public MetaEvent GetMetaEvent( int id )
        {
            return metaEventDic[id];
        }

        public override string ToString()
        {
            var s = string.Empty;
            foreach ( var p in sequence )
            {
                // Pairs are joined with no separator between them.
                s += p;
            }
            return s;
        }

        public void AddMidiEvent( int delta, MidiEvent midiEvent )
        {
            var id = GetNextId();
            midiEventDic.Add( id, midiEvent );
            sequence.Add( new DeltaEventPair( delta, EventType.MIDI, id ) );
        }

        public void AddMetaEvent( int delta, MetaEvent metaEvent )
        {
            var id = GetNextId();
            metaEventDic.Add( id, metaEvent );
            sequence.Add( new DeltaEventPair( delta, EventType.META, id ) );
        }

        private int GetNextId()
        {
            return nextId++;
        }

        /// <summary>
        /// Holds only the delta as given, the kind of event and its dictionary id; the event data
        /// itself lives in the track's dictionaries.
        /// </summary>
        public struct DeltaEventPair
        {
            public int delta;
            public EventType eventType;
            public int id;

            public DeltaEventPair( int delta, EventType eventType, int id )
            {
                this.delta = delta;
                this.eventType = eventType;
                this.id = id;
            }

            public override string ToString()
            {
                return "delta: " + delta + " eventType: " + eventType + " id:" + id;
            }
        }
    }
}
