/*
 * Encodes and decodes ASCII frames made of '$', a five-letter type tag, ',', a host, optional
 * comma-separated fields, '*', two uppercase hex checksum digits and a zero byte. The Code*
 * methods build outgoing frames with a four-byte placeholder at the end, and CreateCheck
 * overwrites it with the checksum and terminator. Incoming bytes go one at a time to AddToDecode,
 * which collects a frame in a fixed buffer, checks it when the zero byte arrives and passes it to
 * the client or server decoder chosen at construction. A client decoder stores what it reads from
 * the device named in ReadDevice in public fields. The latest name list and values go in three
 * parallel lists, and the host, name and value of the latest single-value frame go in the Last*
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PDALib
{
    /// <summary>
    /// Chosen at construction. AddToDecode uses it to send a checked frame to ClientDecode, which
    /// parses the fields, or to ServerDecode, which reads only the type and host.
    /// </summary>
    public enum DeviceType
    {
        CLIENT,
        SERVER,
    }
    /// <summary>
    /// Apart from NONE, each member name is the exact five-letter tag after '$', because CodeFrame
    /// writes ToString() and TakeBufType matches the same text. The decoder returns NONE for
    /// incomplete, failed, unknown or ignored frames.
    /// </summary>
    public enum FrameType
    {
        NONE,
        FRLSN,
        FRLSV,
        FRRVA,
        FRRST,
        FRRTB,
        FRRCM,
        FRACK,
        FRFCK,
        FRNCK,
        FRNRG,
        FRGVA,
        FRGST,
        FRGTB,
        FRSVA,
        FRSST,
        FRSTB,
        FRESV,
        FRECM,
        FRCHK
    }
    public enum StatusType
    {
        NORMAL,
        FULL,
        UNREG
    }
    public class PDACommunication
    {
        DeviceType myDevType;
        StatusType myDevStatus;

        /// <summary>
        /// Holds the frame being received, starting at its '$'. A frame longer than 65536 bytes is
        /// dropped.
        /// </summary>
        byte[] myBuffer;
        /// <summary>
        /// Count of bytes held. Zero means the decoder is waiting for '$'.
        /// </summary>
        int myBufPos;
        string myBufStr;
        FrameType myBufType;
        /// <summary>
        /// Host and names text of the last FRLSN frame that changed the lists. It starts empty, so
        /// the first name list is always taken.
        /// </summary>
        string myOldNames;

        public readonly System.Globalization.NumberFormatInfo NumberFormat;
        /// <summary>
        /// UpdateNames keeps InNames, InDoubles and InStrings at the same length, and index i in
        /// each refers to the same entry.
        /// </summary>
        public readonly List<string> InNames;
        public readonly List<double> InDoubles;
        public readonly List<string> InStrings;
        /// <summary>
        /// Every host seen in a checked frame by a client decoder, in order of first arrival,
        /// whether or not it equals ReadDevice.
        /// </summary>
        public List<string> AllDevices;
        /// <summary>
        /// A client decoder parses fields only from frames whose host equals this. Frames from any
        /// other host decode as NONE.
        /// </summary>
        public string ReadDevice;
        public string LastHost;
        public string LastName;
        public double LastDouble;
        public string LastString;

        public PDACommunication( DeviceType newDevType )
        {
            this.myDevType = newDevType;
            this.myDevStatus = StatusType.NORMAL;
            this.myBuffer = new byte[65536];
            this.myOldNames = "";
            ResetBuf();
            this.InNames = new List<string>();
            this.InDoubles = new List<double>();
            this.InStrings = new List<string>();
            this.AllDevices = new List<string>();
            this.ReadDevice = "UNKNOWN";
            this.LastHost = "";
            this.LastName = "";
            this.LastDouble = 0.0;
            this.LastString = "";
            // With '.' as the decimal mark and no group separator, numbers are independent of the
            // machine culture, and commas, which separate fields, never appear inside numeric
            // text.
            this.NumberFormat = new System.Globalization.NumberFormatInfo();
            this.NumberFormat.NumberDecimalSeparator = ".";
            this.NumberFormat.NumberGroupSeparator = "";
        }

        /// <summary>
        /// Returns the decoder to waiting for '$'. AddToDecode calls it after every terminated
        /// frame and when the buffer overflows.
        /// </summary>
        private void ResetBuf()
        {
            myBufPos = 0;
            myBufStr = "";
            myBufType = FrameType.NONE;
        }
        private bool CheckFrame()
        {
            bool bCheck = false;
            // A frame needs at least 12 bytes: '$', the five-letter tag, ',', one host character,
            // '*', two digits and the zero. This also keeps the Substring calls in the decoders in
            // range.
            if ( myBufPos > 11 )
                if ( myBuffer[myBufPos - 4] == '*' )
                {
                    string sCheck = Encoding.ASCII.GetString( myBuffer, myBufPos - 3, 2 );
                    byte dCheck = 0; // calculate checksum
                    // XOR of every byte after '$' up to but not including '*', the same range
                    // CreateCheck covers.
                    for ( int i = 1; i < myBufPos - 4; i++ )
                        dCheck ^= myBuffer[i];
                    byte byCheckA = 0;
                    byte byCheckB = dCheck;
                    // Splits the checksum into its high and low nibble. For example, 0x3C (60)
                    // gives 3 and 12, which map below to '3' and 'C'. A value of 15 or less gets
                    // '0' as its high digit.
                    if ( dCheck > 15 )
                    {
                        byCheckA = (byte)(dCheck / 16);
                        byCheckB = (byte)(dCheck - byCheckA * 16);
                    }
                    // Adding 55 to 10 gives 65, which is 'A', so digits are uppercase and a
                    // lowercase checksum fails the string compare.
                    if ( byCheckA > 9 ) byCheckA += 55;
                    else byCheckA += 48;

                    if ( byCheckB > 9 ) byCheckB += 55;
                    else byCheckB += 48;
                    string sCheckCalc = "" + Convert.ToChar( byCheckA ) + Convert.ToChar( byCheckB );
                    bCheck = (sCheck == sCheckCalc);
                }
            return bCheck;
        }

        /// <summary>
        /// The last four bytes of bFrame must be spare. The Code* methods reserve them by appending
        /// "*FF0", and the final '0' character is replaced by the zero byte that ends the frame for
        /// AddToDecode.
        /// </summary>
        private void CreateCheck( ref byte[] bFrame, int len )
        {
            byte dCheck = 0; // calculate cheksum
            for ( int i = 1; i < len - 4; i++ )
                dCheck ^= bFrame[i];
            // write cheksum
            byte byCheckA = 0;
            byte byCheckB = dCheck;
            if ( dCheck > 15 )
            {
                byCheckA = (byte)(dCheck / 16);
                byCheckB = (byte)(dCheck - byCheckA * 16);
            }
            if ( byCheckA > 9 ) byCheckA += 55; // A..F
            else byCheckA += 48; // 0..9
            if ( byCheckB > 9 ) byCheckB += 55; // A..F
            else byCheckB += 48; // 0..9

            bFrame[len - 4] = (byte)'*';
            bFrame[len - 3] = byCheckA;
            bFrame[len - 2] = byCheckB;
            bFrame[len - 1] = 0;
        }

        /// <summary>
        /// Reads myBufStr, so a decoder must fill it from the buffer first.
        /// </summary>
        private FrameType TakeBufType()
        {
            FrameType newType = FrameType.NONE;
            // Characters 1..5 hold the type name after '$'. Unknown names decode as NONE.
            string name = myBufStr.Substring( 1, 5 );
            switch ( name )
            {
                case "FRLSV": newType = FrameType.FRLSV; break;
                case "FRLSN": newType = FrameType.FRLSN; break;
                case "FRRVA": newType = FrameType.FRRVA; break;
                case "FRRST": newType = FrameType.FRRST; break;
                case "FRRTB": newType = FrameType.FRRTB; break;
                case "FRRCM": newType = FrameType.FRRCM; break;
                case "FRGVA": newType = FrameType.FRGVA; break;
                case "FRGST": newType = FrameType.FRGST; break;
                case "FRGTB": newType = FrameType.FRGTB; break;
                case "FRSVA": newType = FrameType.FRSVA; break;
                case "FRSST": newType = FrameType.FRSST; break;
                case "FRSTB": newType = FrameType.FRSTB; break;
                case "FRESV": newType = FrameType.FRESV; break;
                case "FRECM": newType = FrameType.FRECM; break;
                case "FRCHK": newType = FrameType.FRCHK; break;
                case "FRACK": newType = FrameType.FRACK; break;
                case "FRFCK": newType = FrameType.FRFCK; break;
                case "FRNCK": newType = FrameType.FRNCK; break;
                case "FRNRG": newType = FrameType.FRNRG; break;
            }
            return newType;
        }

        /// <summary>
        /// The host starts at index 7, right after "$XXXXX,", and ends at the next comma. With no
        /// comma it runs to the '*' at myBufPos - 4, which gives length myBufPos - 11.
        /// </summary>
        private string TakeBufHost()
        {
            string newHost = "";
            int a = myBufStr.IndexOf( ',', 7 );
            if ( a > -1 )
                newHost = myBufStr.Substring( 7, a - 7 );
            else
                newHost = myBufStr.Substring( 7, myBufPos - 11 );
            return newHost;
        }
        /// <summary>
        /// Needs LastHost from this frame, because the name starts after the host and its comma.
        /// For "$FRRVA,PDA1,Temp,21.5*.." the host PDA1 gives a start of 12 and the name "Temp".
        /// </summary>
        private string TakeBufName()
        {
            string newName = "";
            int iStart = 7 + LastHost.Length + 1;
            if ( iStart < myBufPos - 4 )
            {
                int a = myBufStr.IndexOf( ',', iStart );
                if ( a > -1 )
                    newName = myBufStr.Substring( iStart, a - iStart );
                else
                    newName = myBufStr.Substring( iStart, myBufPos - iStart - 4 );
            }
            return newName;
        }
        /// <summary>
        /// Must run after TakeBufName has set LastName. The value starts after the name and its
        /// comma and runs to '*', so it can hold more commas. In the example above the start is 17
        /// and the value is "21.5". If the start reaches '*', the result is empty.
        /// </summary>
        private string TakeBufValue()
        {
            string newValue = "";
            int iStart = 7 + LastHost.Length + 1 + LastName.Length + 1;
            if ( iStart < myBufPos - 4 )
            {
                newValue = myBufStr.Substring( iStart, myBufPos - iStart - 4 );
            }
            return newValue;
        }

        /// <summary>
        /// The first split element is the host, so the names are elements 1 onward. The three lists
        /// are trimmed or padded at the end to that count, with new slots set to "" and 0.0, and
        /// slots that remain keep their old values. Returns false when the text, host included,
        /// equals the last one.
        /// </summary>
        private bool UpdateNames()
        {
            bool bChanged = false;
            string Names = myBufStr.Substring( 7, myBufPos - 11 );
            if ( myOldNames != Names )
            {
                myOldNames = Names;
                string[] splNames = Names.Split( ',' );
                while ( InNames.Count > (splNames.Length - 1) ) // remove excess
                {
                    InNames.RemoveAt( InNames.Count - 1 );
                    InDoubles.RemoveAt( InDoubles.Count - 1 );
                    InStrings.RemoveAt( InStrings.Count - 1 );
                }
                while ( InNames.Count < (splNames.Length - 1) ) // add new
                {
                    InNames.Add( "" );
                    InDoubles.Add( 0.0 );
                    InStrings.Add( "" );
                }
                for ( int i = 0; i < splNames.Length - 1; i++ )
                {
                    InNames[i] = splNames[i + 1];
                }
                bChanged = true;
            }
            return bChanged;
        }

        /// <summary>
        /// Values match InNames by position. If the count differs, for example when the names for a
        /// new layout have not arrived yet, the whole frame is skipped.
        /// </summary>
        private void UpdateValues()
        {
            string Values = myBufStr.Substring( 7, myBufPos - 11 );
            string[] splValues = Values.Split( ',' );
            if ( InNames.Count == (splValues.Length - 1) ) // otherwise ignore - Names not updated yet.
            {
                for ( int i = 0; i < splValues.Length - 1; i++ )
                {
                    // The raw text is kept even when it doesn't parse, in which case InDoubles
                    // gets 0.0.
                    InStrings[i] = splValues[i + 1];
                    try
                    {
                        InDoubles[i] = Convert.ToDouble( splValues[i + 1], NumberFormat );
                    }
                    catch
                    {
                        InDoubles[i] = 0.0;
                    }
                }
            }
        }

        private FrameType ClientDecode()
        {
            myBufStr = Encoding.ASCII.GetString( myBuffer, 0, myBufPos );
            myBufType = TakeBufType();
            // TakeBufName and TakeBufValue below depend on LastHost being set here first.
            LastHost = TakeBufHost(); // source

            if ( !AllDevices.Contains( LastHost ) )
                AllDevices.Add( LastHost );

            // Frames from any other host are only recorded in AllDevices. Types not listed in the
            // switch, from this host, are returned unchanged with only LastHost updated.
            if ( LastHost == ReadDevice )
                switch ( myBufType )
                {
                    case FrameType.FRLSN:
                        // An identical repeated name list is reported as NONE, so callers see
                        // FRLSN only when the names change.
                        if ( !UpdateNames() )
                            myBufType = FrameType.NONE;
                        break;
                    case FrameType.FRLSV:
                        UpdateValues();
                        break;
                    case FrameType.FRRVA:
                        LastName = TakeBufName();
                        LastString = TakeBufValue();
                        try
                        {
                            LastDouble = Convert.ToDouble( LastString, NumberFormat );
                        }
                        catch
                        {
                            LastDouble = 0.0;
                        }
                        break;
                    case FrameType.FRRST:
                        LastName = TakeBufName();
                        LastString = TakeBufValue();
                        LastDouble = 0.0;
                        break;
                    case FrameType.FRRTB:
                        LastName = TakeBufName();
                        LastString = TakeBufValue();
                        LastDouble = 0.0;
                        break;
                    // The single field after the host, read up to the next comma, goes into
                    // LastString, and LastName is cleared.
                    case FrameType.FRRCM:
                        LastName = "";
                        LastString = TakeBufName();
                        LastDouble = 0.0;
                        break;
                }
            else
                myBufType = FrameType.NONE;
            return myBufType;
        }

        /// <summary>
        /// Applies no host filter and parses no fields. The caller reads the sender from LastHost.
        /// </summary>
        private FrameType ServerDecode()
        {
            myBufStr = Encoding.ASCII.GetString( myBuffer, 0, myBufPos );
            myBufType = TakeBufType();
            LastHost = TakeBufHost(); // source
            return myBufType;
        }

        /// <summary>
        /// Bytes before a '$' are discarded, and a '$' inside a frame is stored like any other
        /// byte. A zero byte always ends the frame: if the check fails the frame is dropped and
        /// NONE is returned. A type other than NONE is returned only for the terminating byte.
        /// </summary>
        public FrameType AddToDecode( byte newByte )
        {
            FrameType foundType = FrameType.NONE;
            if ( myBufPos == 0 )
            {
                if ( newByte == '$' )
                {
                    myBuffer[myBufPos] = newByte;
                    myBufPos++;
                }
            }
            else
                if ( myBufPos == myBuffer.Length )
                {
                    // The partial frame and this byte are both discarded, and the decoder waits
                    // for the next '$'.
                    ResetBuf();
                }
                else
                {
                    myBuffer[myBufPos] = newByte;
                    myBufPos++;
                    if ( newByte == 0 )
                    {
                        if ( CheckFrame() )
                        {
                            if ( myDevType == DeviceType.CLIENT )
                                foundType = ClientDecode();
                            else
                                foundType = ServerDecode();
                        }
                        ResetBuf();
                    }
                }
            return foundType;
        }

        /// <summary>
        /// Builds the FRLSN frame that UpdateNames parses on the receiving side. Names must not
        /// contain ',' because commas separate fields.
        /// </summary>
        public byte[] CodeOutNames( string sHost, List<string> lsNames )
        {
            string newDatagram = "$FRLSN," + sHost;
            for ( int i = 0; i < lsNames.Count; i++ )
                newDatagram += "," + lsNames[i];
            // Placeholder for '*', two checksum digits and the terminator, all overwritten by
            // CreateCheck.
            newDatagram += "*FF0";
            byte[] arrData = Encoding.ASCII.GetBytes( newDatagram );
            CreateCheck( ref arrData, arrData.Length );
            return arrData;
        }
        public byte[] CodeOutValues( string sHost, List<string> lsValues )
        {
            string newDatagram = "$FRLSV," + sHost;
            for ( int i = 0; i < lsValues.Count; i++ )
                newDatagram += "," + lsValues[i];
            newDatagram += "*FF0";
            byte[] arrData = Encoding.ASCII.GetBytes( newDatagram );
            CreateCheck( ref arrData, arrData.Length );
            return arrData;
        }
        public byte[] CodeOutValues( string sHost, List<double> lsValues )
        {
            string newDatagram = "$FRLSV," + sHost;
            for ( int i = 0; i < lsValues.Count; i++ )
                newDatagram += "," + lsValues[i].ToString( NumberFormat );
            newDatagram += "*FF0";
            byte[] arrData = Encoding.ASCII.GetBytes( newDatagram );
            CreateCheck( ref arrData, arrData.Length );
            return arrData;
        }
        /// <summary>
        /// The tag is the enum member name. The overloads below add name and value fields in the
        /// order TakeBufName and TakeBufValue read them.
        /// </summary>
        public byte[] CodeFrame( FrameType newType, string sHost )
        {
            string newDatagram = "$" + newType.ToString() + "," + sHost + "*FF0";
            byte[] arrData = Encoding.ASCII.GetBytes( newDatagram );
            CreateCheck( ref arrData, arrData.Length );
            return arrData;
        }
        public byte[] CodeFrame( FrameType newType, string sHost, string sName )
        {
            string newDatagram = "$" + newType.ToString() + "," + sHost + "," + sName + "*FF0";
            byte[] arrData = Encoding.ASCII.GetBytes( newDatagram );
            CreateCheck( ref arrData, arrData.Length );
            return arrData;
        }
        public byte[] CodeFrame( FrameType newType, string sHost, string sName, string sValue )
        {
            string newDatagram = "$" + newType.ToString() + "," + sHost + "," + sName + "," + sValue + "*FF0";
            byte[] arrData = Encoding.ASCII.GetBytes( newDatagram );
            CreateCheck( ref arrData, arrData.Length );
            return arrData;
        }
        public byte[] CodeFrame( FrameType newType, string sHost, string sName, double dValue )
        {
            // Uses '.' as the decimal mark, so the value adds no extra comma to the frame.
            string sValue = dValue.ToString( NumberFormat );
            string newDatagram = "$" + newType.ToString() + "," + sHost + "," + sName + "," + sValue + "*FF0";
            byte[] arrData = Encoding.ASCII.GetBytes( newDatagram );
            CreateCheck( ref arrData, arrData.Length );
            return arrData;
        }

    }
}
