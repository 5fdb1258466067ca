using System;
using System.Collections.Generic;

namespace SmfLite
{
    /// <summary>
    /// Reads a standard MIDI file. Note on and off events and text and tempo meta events are kept;
    /// other events are skipped, their delta time added to the next kept event. A note on with
    /// velocity 0 is read as a note off.
    /// </summary>
    public static class MidiFileLoader
    {
        public static MidiFileContainer Load( byte[] data )
        {
            var reader = new MidiDataStreamReader( data );

            if ( reader.ReadChars( 4 ) != "MThd" )
            {
                throw new FormatException( "Can't find header chunk." );
            }
            var headerLength = reader.ReadInt32();
            reader.ReadInt16(); // format
            var trackCount = reader.ReadInt16();
            var division = reader.ReadInt16();
            // A header longer than the usual 6 bytes carries extra fields that are skipped.
            reader.Advance( headerLength - 6 );

            var tracks = new List<MidiTrack>();
            for ( var i = 0; i < trackCount; i++ )
            {
                tracks.Add( ReadTrack( reader ) );
            }

            return new MidiFileContainer( division, tracks );
        }

        static MidiTrack ReadTrack( MidiDataStreamReader reader )
        {
            var track = new MidiTrack();

            // Chunks other than tracks are skipped.
            while ( reader.ReadChars( 4 ) != "MTrk" )
            {
                reader.Advance( reader.ReadInt32() );
            }
            var chunkEnd = reader.ReadInt32() + reader.Offset;

            byte status = 0;
            var delta = 0;

            while ( reader.Offset < chunkEnd )
            {
                delta += reader.ReadMultiByteValue();

                // A data byte here means running status: the previous status byte applies again.
                if ( ( reader.PeekByte() & 0x80 ) != 0 )
                {
                    status = reader.ReadByte();
                }

                if ( status == 0xff )
                {
                    var metaType = reader.ReadByte();
                    var metaData = reader.ReadBytes( reader.ReadMultiByteValue() );
                    if ( metaType == (byte)MetaEventType.TEXT || metaType == (byte)MetaEventType.TEMPO )
                    {
                        track.AddMetaEvent( delta, new MetaEvent( (MetaEventType)metaType, metaData ) );
                        delta = 0;
                    }
                }
                else if ( status == 0xf0 || status == 0xf7 )
                {
                    reader.Advance( reader.ReadMultiByteValue() );
                }
                else
                {
                    var kind = status & 0xf0;
                    var channel = (byte)( status & 0x0f );
                    var data1 = reader.ReadByte();
                    // Program change and channel pressure carry one data byte, the others two.
                    var data2 = ( kind == 0xc0 || kind == 0xd0 ) ? (byte)0 : reader.ReadByte();

                    if ( kind == 0x90 && data2 == 0 )
                    {
                        kind = 0x80;
                    }
                    if ( kind == 0x80 || kind == 0x90 )
                    {
                        track.AddMidiEvent( delta, new MidiEvent( (MidiEventType)kind, channel, data1, data2 ) );
                        delta = 0;
                    }
                }
            }

            return track;
        }
    }

    /// <summary>
    /// Big-endian reader over the bytes of a MIDI file.
    /// </summary>
    class MidiDataStreamReader
    {
        byte[] data;
        int offset;

        public int Offset
        {
            get { return offset; }
        }

        public MidiDataStreamReader( byte[] data )
        {
            this.data = data;
        }

        public void Advance( int length )
        {
            offset += length;
        }

        public byte PeekByte()
        {
            return data[offset];
        }

        public byte ReadByte()
        {
            return data[offset++];
        }

        public byte[] ReadBytes( int length )
        {
            var bytes = new byte[length];
            Array.Copy( data, offset, bytes, 0, length );
            offset += length;
            return bytes;
        }

        public string ReadChars( int length )
        {
            var chars = new char[length];
            for ( var i = 0; i < length; i++ )
            {
                chars[i] = (char)ReadByte();
            }
            return new string( chars );
        }

        public int ReadInt32()
        {
            return ( ReadByte() << 24 ) | ( ReadByte() << 16 ) | ( ReadByte() << 8 ) | ReadByte();
        }

        public int ReadInt16()
        {
            return ( ReadByte() << 8 ) | ReadByte();
        }

        /// <summary>
        /// Variable-length quantity: seven bits a byte, the top bit set on every byte but the last.
        /// </summary>
        public int ReadMultiByteValue()
        {
            var value = 0;
            while ( true )
            {
                var b = ReadByte();
                value = ( value << 7 ) | ( b & 0x7f );
                if ( ( b & 0x80 ) == 0 )
                {
                    return value;
                }
            }
        }
    }
}
