using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.IO;
using System.Threading;
using TalreLio.Zaltario.UBase;

namespace Zaltario.UBase {

//! \brief A 160 bit unique id.
public struct Id : System.IFormattable, IComparable<Id>, IEquatable<Id>
{
//!  The first uint is the local IP address. The next uint is seconds. The next uint is
//!  nanoseconds. Then a thread hash. Then a sequence number.
  internal uint b0,b1,b2,b3,b4;
  private static uint localHost;
  private static uint localSecs;
  private static uint localNanoSecs;
  private static uint localPID;

  //!   static blocking sequence number 0..2^32-1ish
  private static uint seq;
    static Id()
    {
        // The first four address bytes are read as a little-endian uint by BinaryReader.
        localHost = (new System.IO.BinaryReader(new System.IO.MemoryStream(GetLocalAddress().GetAddressBytes(), 0, 4))).ReadUInt32();
        System.DateTime now = System.DateTime.Now;
        // Ticks are 100 ns units since year 1. The seconds are truncated to 32 bits.
        localSecs = (uint)(now.Ticks / 10000000);
        // The tick remainder times 100 gives nanoseconds, e.g. 1234567 ticks gives 123456700 ns.
        localNanoSecs = (uint)((now.Ticks % 10000000) * (1000000000 / 10000000));
        // Hash of the thread that runs the static constructor. It is fixed for the life of the
        // process, like host and time.
        localPID = (uint)System.Threading.Thread.CurrentThread.GetHashCode();
        seq = 0;
        Marshaller = new TalreLio.Zaltario.UBase.Id();
    }
    //! Unique id constructor.
    //! \param unique If true then unique is called. Otherwise
    //!   a nil id will be created.
    public Id(bool unique) { 
        this.b0 = this.b1 = this.b2 = this.b3 = this.b4 = 0;
        // Starts from all zero, so false gives the nil id.
        if (unique) this.Unique(); 
    }

    //! \brief Set the id to a new unique value.
    public void Unique() 
    {
        // Only b4 differs between ids made in one process; b0..b3 are process-wide constants.
        this.b0 = localHost; this.b1 = localSecs; this.b2 = localNanoSecs; this.b3 = localPID;
        // The lock makes each increment and read atomic, so concurrent callers get distinct
        // sequence numbers until the uint wraps after 2^32 ids.
        lock (typeof(Id))
            this.b4 = seq = seq + 1;
    }
    //! \brief Set the id to a nil value.
    public void Nil() { this.b0 = this.b1 = this.b2 = this.b3 = this.b4 = 0; }
    //! \brief Test if the id is nil.
    public bool IsNil() { return ((this.b0 == 0) && (this.b1 == 0) && (this.b2 == 0) && (this.b3 == 0) && (this.b4 == 0)); }
    
    //! \brief Convert the id to a string.
    //!
    //! The string can be converted back to an Id using \see FromString.
    public string ToString(string format, System.IFormatProvider formatProvider) { return this.ToString(format); }
    /// <summary>
    /// The format argument is ignored; every id prints as the same 27-character form.
    /// </summary>
    public string ToString(string format) {
    ulong[] array = new ulong[5];
    for (int i=0;i<5;i++) array[i] = (ulong)this.Index(i);
  string charset = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz._";
  // 27 characters of 6 bits each give 162 bits, enough for the 160 in the id.
  System.Text.StringBuilder sb = new System.Text.StringBuilder(); sb.Length = 27;
  ulong t = 0; int t_bits = 0;
  int i1 = 4;
  for (int i2=0;i2<27;i2++) {
    // Pulls in the next 32-bit word, b4 first and then down to b0, whenever fewer than 6 bits are
    // buffered. The highest 2 bits of the first character are always zero.
    if ((t_bits < 6) && (i1 >= 0)) {
      t |= array[i1] << t_bits;
      i1--;
      t_bits += 32;
    }
    int v = (int)(t & 63);
    // Characters are filled from the right, so b4 ends up in the last characters.
    sb[26 - i2] = charset[v];
    t >>= 6;
    t_bits -= 6;
  }
  return sb.ToString();

    }
    //! \brief Convert the id to a string.
    public override string ToString() { return this.ToString("B"); }
    //! \brief Import an Id from a string.
    //!
    //! Converts a string to an Id. The string should be in the format
    //! produced by the \see ToString.
    public void FromString(string s) {
  uint[] array = new uint[5];
  char[] temp = new char[28];
  int len = s.Length;
  // Input longer than 27 characters keeps only its first 27. Shorter input is left-padded with
  // '0', the digit for zero.
  if (len > 27) len = 27;
  int i;
  for (i=0;i<27-len;i++)
    temp[i] = '0';
  for (i=0;i<len;i++)
    temp[27+i-len] = s[i];
  ulong t = 0;
  int t_bits = 0;
  int i1 = 4;
  for (int i2=0;i2<27;i2++) {
    ulong v = (ulong)Id.lookup(temp[26-i2]);
    t |= v << t_bits;
    t_bits += 6;
    // Once more than 32 bits are collected, the low word goes out, filling b4 first and b0 last,
    // mirroring ToString.
    if (t_bits > 32) {
      array[i1] = (uint)(t & 0xffffffff);
      i1--;
      t >>= 32;
      t_bits -= 32;
    }
  }
  this.b0 = array[0];
  this.b1 = array[1];
  this.b2 = array[2];
  this.b3 = array[3];
  this.b4 = array[4];
    }
    //! \brief Export the id as a 32 bit unsigned integer.
    public uint Index(int i)
    {
        switch (i)
        {
            case 0: return b0;
            case 1: return b1;
            case 2: return b2;
            case 3: return b3;
            case 4: return b4;
            default: throw new System.ArgumentOutOfRangeException();
        }
    }
    /// <summary>
    /// Position in the 64-character alphabet, i.e. the 6-bit digit value.
    /// </summary>
    private static int lookup(char ch) {
  string charset = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz._";
  for (int i=0;i<64;i++)
    if (ch == charset[i]) return i;
  return -1;
    }
    //! \brief Get a string containing the allowed function set for printed ids.
    public static string Charset() 
    {
        return "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz._";
    }

    public override bool Equals(object obj)
    {
      if (obj == null || !(obj is Id))
      {
        return false;
      }
      try
      {
        return Equals((Id)obj);
      }
      catch(InvalidCastException)
      {
        return false;
      }
    }

    public override int GetHashCode()
    {
      // Ids equal under CompareTo have equal fields, so they always hash alike.
      return (int)(b0 ^ b1 ^ b2 ^ b3 ^ b4);
    }

    /// <summary>
    /// b0 is the most significant word. Ids order by host, then seconds, nanoseconds, thread hash,
    /// and sequence.
    /// </summary>
    public int CompareTo(Id other)
    {
        if (this.b0 != other.b0)
        {
            return (this.b0 < other.b0) ? -1 : 1;
        }
        if (this.b1 != other.b1)
        {
            return (this.b1 < other.b1) ? -1 : 1;
        }
        if (this.b2 != other.b2)
        {
            return (this.b2 < other.b2) ? -1 : 1;
        }
        if (this.b3 != other.b3)
        {
            return (this.b3 < other.b3) ? -1 : 1;
        }
        if (this.b4 != other.b4)
        {
            return (this.b4 < other.b4) ? -1 : 1;
        }
        return 0;
    }

    public bool Equals(Id other)
    {
        return CompareTo(other) == 0;
    }
    
    public static bool operator == (Id x, Id y)
    {
      return x.CompareTo(y) == 0;
    }

    public static bool operator != (Id x, Id y)
    {
      return x.CompareTo(y) != 0;
    }

    public static bool operator < (Id x, Id y)
    {
      return x.CompareTo(y) < 0;
    }
    
    public static bool operator > (Id x, Id y)
    {
      return x.CompareTo(y) > 0;
    }
    
    public static bool operator <= (Id x, Id y)
    {
      return x.CompareTo(y) <= 0;
    }

    public static bool operator >= (Id x, Id y)
    {
      return x.CompareTo(y) >= 0;
    }

    //! Get an IP address for the current machine
    internal static IPAddress GetLocalAddress()
    {
      foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
      {
        // Takes the first IPv4 address on any interface that is up and not loopback. Interface
        // enumeration order decides which one wins.
        if (ni.OperationalStatus == OperationalStatus.Up &&
          ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
        {
          foreach (UnicastIPAddressInformation ipi in ni.GetIPProperties().UnicastAddresses)
          {
            if (ipi.Address.AddressFamily == AddressFamily.InterNetwork)
              return ipi.Address;
          }
        }
      }
      // With no such address, every id from this process gets the same loopback host word.
      return IPAddress.Loopback;
    }

    /** \copydoc TalreLio.Zaltario.UBase.Id */
    private static IMarshaller<Id> Marshaller;

    /** Reads an instance of type Id.
     * \param reader The reader.
     */
    public static Id Read(System.IO.BinaryReader reader)
    {
        return Marshaller.Unmarshall(reader);
    }

    /** Writes an instance of type Id.
     * \param writer The writer.
     */
    public void Write(System.IO.BinaryWriter writer)
    {
        Marshaller.Marshall(writer, ref this);
    }
  }
}
