/*
 * Copies the track's delta-event pairs into a list once, then turns elapsed seconds into pulses at
 * the current tempo and hands out, in order, every event whose running pulse total has been
 * reached. index, nextEventPulse, pulseCounter and currentTime carry the position between calls,
 * and only Start resets them. Start also sets the tempo, so it must run before AdvanceByTime;
 * otherwise pulsePerSecond stays 0 and time adds no pulses.
 */
using System.Collections.Generic;

namespace SmfLite
{
    /// <summary>
    /// Walks one track against a clock in seconds. Start rewinds to the beginning; AdvanceByTime
    /// takes the time since Start and returns the events reached since the last call, or null when
    /// there are none. Tempo meta events change the speed from the next call on.
    /// </summary>
    public class MidiTrackSequencer
    {
        private MidiTrack track;
        private List<MidiTrack.DeltaEventPair> events;
        private int pulsePerQuarterNote;
        private float startBpm;
        private float pulsePerSecond;

        private int index;
        private float nextEventPulse;
        private float pulseCounter;
        private float currentTime;

        public MidiTrackSequencer( MidiTrack track, int ppqn, float bpm )
        {
            this.track = track;
            pulsePerQuarterNote = ppqn;
            startBpm = bpm;

            events = new List<MidiTrack.DeltaEventPair>();
            foreach ( var pair in track )
            {
                events.Add( pair );
            }
        }

        public List<MidiTrack.DeltaEventPair> Start()
        {
            SetBpm( startBpm );
            index = 0;
            pulseCounter = 0;
            currentTime = 0;
            // An empty track leaves nextEventPulse at 0 and the loop never runs, so Start returns
            // null; otherwise any events with delta 0 at the head come back from Start itself.
            nextEventPulse = events.Count > 0 ? events[0].delta : 0;

            return AdvanceByTime( 0 );
        }

        public List<MidiTrack.DeltaEventPair> AdvanceByTime( float time )
        {
            if ( time > currentTime )
            {
                pulseCounter += ( time - currentTime ) * pulsePerSecond;
                currentTime = time;
            }

            List<MidiTrack.DeltaEventPair> result = null;

            // nextEventPulse is the running sum of deltas, so one call can release several events,
            // and a pair with delta 0 always leaves in the same call as the one before it.
            while ( index < events.Count && nextEventPulse <= pulseCounter )
            {
                var pair = events[index];
                if ( result == null )
                {
                    result = new List<MidiTrack.DeltaEventPair>();
                }
                result.Add( pair );

                if ( pair.eventType == EventType.META )
                {
                    var metaEvent = track.GetMetaEvent( pair.id );
                    if ( metaEvent.type == MetaEventType.TEMPO )
                    {
                        SetBpm( metaEvent.GetFloat() );
                    }
                }

                index++;
                if ( index < events.Count )
                {
                    nextEventPulse += events[index].delta;
                }
            }

            return result;
        }

        public MidiEvent GetMidiEvent( int id )
        {
            return track.GetMidiEvent( id );
        }

        public MetaEvent GetMetaEvent( int id )
        {
            return track.GetMetaEvent( id );
        }

        private void SetBpm( float bpm )
        {
            // At 120 bpm and 480 ppqn this gives 120 / 60 * 480 = 960 pulses a second, so half a
            // second moves one quarter note.
            pulsePerSecond = bpm / 60.0f * pulsePerQuarterNote;
        }
    }
}
