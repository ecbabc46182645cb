/*
 * Serializes configuration objects to XML files and reads them back with XmlSerializer, using
 * fixed tables that pair each config type with a file name. The constructor fills both tables
 * through the overridable SetConfigType, so registration is complete before any Write or Load
 * runs. Write(obj) picks its file in saveDir from the object's runtime type and creates it with a
 * full-control rule for the current Windows user. Load reads from loadDir, takes the type from the
 * file name or a separate key, and returns null on any failure. Parse deserializes an XML string
 * in memory.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {
  using System.IO;
  using System.Security.AccessControl;
  using System.Security.Principal;
  using System.Xml.Serialization;
  using System.Text;
  using System.Collections.Generic;
  using System;

  public class WAPConfigSerializer
  {
    /// <summary>
    /// Both Load overloads combine this directory with a relative file name; neither Write overload
    /// reads it.
    /// </summary>
    private string loadDir;
    private string saveDir;

    /// <summary>
    /// Maps a file name to the type it is deserialized as; the lookup is by exact string, so
    /// "Config0.xml" does not match "config0.xml".
    /// </summary>
    protected Dictionary<string, Type> typedic = new Dictionary<string, Type>();
    /// <summary>
    /// Reverse of typedic, keyed by exact runtime type; an entry added to one table must also be
    /// added to the other by hand.
    /// </summary>
    protected Dictionary<Type, string> filedic = new Dictionary<Type, string>();

    public WAPConfigSerializer( string loadDir, string saveDir )
    {
      this.loadDir = loadDir;
      this.saveDir = saveDir;

      // SetConfigType is virtual and runs here, so an override executes before a derived class's
      // own constructor body and cannot rely on fields that body sets.
      SetConfigType();
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a duplicate key, so an override that calls the
    /// base and re-adds one of these names or types fails construction.
    /// </summary>
    protected virtual void SetConfigType()
    {
      this.typedic.Add( "config0.xml", typeof( LoginInfoConfig ) );
      this.typedic.Add( "config1.xml", typeof( BasicInformationConfig ) );
      this.typedic.Add( "config2.xml", typeof( SystemSettingsConfig ) );
      this.typedic.Add( "config3.xml", typeof( StreamSettingsConfig ) );
      this.typedic.Add( "config4.xml", typeof( RecordingSettingsConfig ) );
      this.typedic.Add( "config5.xml", typeof( TimeSettingsConfig ) );
      this.typedic.Add( "config6.xml", typeof( NetworkSettingsConfig ) );
      this.typedic.Add( "config7.xml", typeof( WirelessSettingsConfig ) );
      this.typedic.Add( "config8.xml", typeof( ServerSettingsConfig ) );
      this.typedic.Add( "config9.xml", typeof( ProtocolSettingsConfig ) );
      this.typedic.Add( "config10.xml", typeof( CameraSettingsConfig ) );
      this.typedic.Add( "config11.xml", typeof( LoginInfoAdminConfig ) );

      this.filedic.Add( typeof( LoginInfoConfig ), "config0.xml" );
      this.filedic.Add( typeof( BasicInformationConfig ), "config1.xml" );
      this.filedic.Add( typeof( SystemSettingsConfig ), "config2.xml" );
      this.filedic.Add( typeof( StreamSettingsConfig ), "config3.xml" );
      this.filedic.Add( typeof( RecordingSettingsConfig ), "config4.xml" );
      this.filedic.Add( typeof( TimeSettingsConfig ), "config5.xml" );
      this.filedic.Add( typeof( NetworkSettingsConfig ), "config6.xml" );
      this.filedic.Add( typeof( WirelessSettingsConfig ), "config7.xml" );
      this.filedic.Add( typeof( ServerSettingsConfig ), "config8.xml" );
      this.filedic.Add( typeof( ProtocolSettingsConfig ), "config9.xml" );
      this.filedic.Add( typeof( CameraSettingsConfig ), "config10.xml" );
      this.filedic.Add( typeof( LoginInfoAdminConfig ), "config11.xml" );
    }

    /// <summary>
    /// Сериализация
    /// </summary>
    /// <param name="obj"></param>
    public void Write( object obj )
    {
      Stream stream = null;
      try
      {
        // The lookup uses the exact runtime type: a null obj throws NullReferenceException, and a
        // derived or unregistered type throws KeyNotFoundException, both rethrown. A
        // LoginInfoConfig goes to saveDir\config0.xml.
        var name = Path.Combine( this.saveDir, filedic[ obj.GetType() ]);
        
        // Deleting first means File.Create makes a new file carrying the security built below; the
        // previous contents are already gone when serialization runs.
        if ( File.Exists( name ) )
          File.Delete( name );

        FileSecurity fileSecurity = new FileSecurity();
        // Grants full control to the Windows account the process runs under.
        FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule( WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow );
        fileSecurity.AddAccessRule( fileSystemAccessRule );
        // A new FileSecurity starts with Everyone full control (its null DACL); only the current user's grant is kept.
        fileSecurity.RemoveAccessRuleAll( new FileSystemAccessRule( new SecurityIdentifier( WellKnownSidType.WorldSid, null ), FileSystemRights.FullControl, AccessControlType.Allow ) );
        
        // 10240 is the buffer size in bytes.
        stream = File.Create( name, 10240, FileOptions.Asynchronous, fileSecurity );

        var serializer = new XmlSerializer( obj.GetType() );
        serializer.Serialize( stream, obj );
      }
      catch ( Exception ex )
      {
        // The bare throw keeps the original stack trace; the finally block still closes the
        // stream.
        throw;
      }
      finally
      {
        if ( stream != null )
        {
          try
          {
            // Errors from Close and Dispose are swallowed so they cannot replace an exception
            // already in flight.
            stream.Close();
            stream.Dispose();
          }
          catch
          {}

          stream = null;
        }
      }
    }

    //Загрузка по имени файла(нет ключа)
    public object Load( string filename )
    {
      object obj = null;
      Stream stream = null;

      try
      {
        // filename is both the path under loadDir and the typedic key, so this overload reads only
        // registered names such as config3.xml.
        var name = Path.Combine( this.loadDir, filename );

        // A missing file skips deserialization and returns null without an exception.
        if ( File.Exists( name ) )
        {
          stream = File.Open( name, FileMode.Open, FileAccess.Read );
          
          // An unregistered name throws KeyNotFoundException, which the catch turns into null, as
          // it does malformed XML; callers cannot tell these cases from a missing file.
          var deSerializer = new XmlSerializer( typedic[ filename ] );
          obj = deSerializer.Deserialize( stream );
        }
      }
      catch ( Exception ex )
      {
        obj = null;
        return null;
      }
      finally
      {
        if ( stream != null )
        {
          try
          {
            stream.Close();
            stream.Dispose();
          }
          catch
          {}

          stream = null;
        }
      }

      return obj;
    }

    /// <summary>
    /// 出力ファイルインターフェース
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="outputFilePath"></param>
    public void Write( object obj, string outputFilePath )
    {
      Stream stream = null;
      try
      {
        // Unlike Write(obj), no table lookup is made, so any type XmlSerializer handles is written
        // to the full path given.
        if ( File.Exists( outputFilePath ) )
        {
          File.Delete( outputFilePath );
        }

        FileSecurity fileSecurity = new FileSecurity();
        FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule( WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow );
        fileSecurity.AddAccessRule( fileSystemAccessRule );
        // A new FileSecurity starts with Everyone full control (its null DACL); only the current user's grant is kept.
        fileSecurity.RemoveAccessRuleAll( new FileSystemAccessRule( new SecurityIdentifier( WellKnownSidType.WorldSid, null ), FileSystemRights.FullControl, AccessControlType.Allow ) );
        stream = File.Create( outputFilePath, 10240, FileOptions.Asynchronous, fileSecurity );
        var serializer = new XmlSerializer( obj.GetType() );
        serializer.Serialize( stream, obj );
      }
      catch ( Exception ex )
      {
        // throw ex restarts the stack trace in this method, unlike the bare throw in Write(obj).
        throw ex;
      }
      finally
      {
        if ( stream != null )
        {
          try
          {
            stream.Close();
            stream.Dispose();
          }
          catch
          {}

          stream = null;
        }
      }
    }

    //ロード
    public object Load( string key, string filename )
    {
      object obj = null;
      Stream stream = null;

      try
      {
        // File and type are chosen independently: Load("config0.xml", "backup.xml") reads
        // loadDir\backup.xml as a LoginInfoConfig.
        var name = Path.Combine( this.loadDir, filename );

        if ( File.Exists( name ) )
        {
          stream = File.Open( name, FileMode.Open, FileAccess.Read );
          
          var deSerializer = new XmlSerializer( typedic[ key ] );
          obj = deSerializer.Deserialize( stream );
        }
      }
      catch ( Exception ex )
      {
        // Any failure, an unknown key included, yields null.
        obj = null;
        return null;
      }
      finally
      {
        if ( stream != null )
        {
          try
          {
            stream.Close();
            stream.Dispose();
          }
          catch
          {}
          
          stream = null;
        }
      }

      return obj;
    }

    /// <summary>
    /// XmlParscing
    /// </summary>
    public static T Parse<T>( string xmlData )
    {
      T data = default(T);

      try
      {
        using ( MemoryStream memoryStream = new MemoryStream() )
        {
          using ( StreamWriter writer = new StreamWriter( memoryStream, Encoding.UTF8 ) )
          {
            writer.Write( xmlData );
            writer.Flush();
            // The writer leaves the stream positioned at its end; without rewinding to 0,
            // Deserialize would find no data. Encoding.UTF8 writes a byte order mark first, which
            // the XML reader consumes.
            memoryStream.Position = 0;
            
            var ser = new XmlSerializer( typeof( T ) );
            data = (T)ser.Deserialize( memoryStream );
          }
        }
      }
      catch ( Exception ex )
      {
        // Any parse error returns default(T), which is null for reference types, so a failure
        // looks the same as input that deserializes to that default.
        return data;
      }

      return data;
    }
  }
}
