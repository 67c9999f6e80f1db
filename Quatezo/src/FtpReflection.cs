using System;
using System.Reflection;
using System.IO;

using Quatezo.IO;
using Quatezo.Net;

    /// <summary>Cached method information of members of <see cref="Quatezo.Net.Ftp"/> and <see cref="Quatezo.Net.FtpWebRequest"/>.</summary>
    internal static class FtpReflection
    {
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.SetFilePermissions(System.String, Quatezo.Net.FtpFilePermissions)"/></summary>
      public static readonly MethodInfo SetFilePermissionsByPermissionsMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.SetFilePermissions(System.String, System.Int32)"/></summary>
      public static readonly MethodInfo SetFilePermissionsByModeMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.SetFilePermissions(System.String, System.String)"/></summary>
      public static readonly MethodInfo SetFilePermissionsByStringMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.SetMultipleFilesPermissions(System.String, Quatezo.Net.FtpFilePermissions, System.Boolean, Quatezo.IO.SearchCondition)"/></summary>
      public static readonly MethodInfo SetMultipleFilesPermissionsByPermissionsMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.SetMultipleFilesPermissions(System.String, System.Int32, System.Boolean, Quatezo.IO.SearchCondition)"/></summary>
      public static readonly MethodInfo SetMultipleFilesPermissionsByModeMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.SetMultipleFilesPermissions(System.String, System.String, System.Boolean, Quatezo.IO.SearchCondition)"/></summary>
      public static readonly MethodInfo SetMultipleFilesPermissionsByStringMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.GetServerTimeDifference()"/></summary>
      public static readonly MethodInfo GetServerTimeDifferenceMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.ResumeUploadFile(System.IO.Stream, System.String)"/></summary>
      public static readonly MethodInfo ResumeUploadFileFromStreamMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.ResumeUploadFile(System.String, System.String)"/></summary>
      public static readonly MethodInfo ResumeUploadFileFromPathMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.ResumeDownloadFile(System.String, System.String)"/></summary>
      public static readonly MethodInfo ResumeDownloadFileMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.AppendFile(System.String, System.String, System.Int64, System.Int64)"/></summary>
      public static readonly MethodInfo AppendFileFromPathMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.AppendFile(System.IO.Stream, System.String, System.Int64)"/></summary>
      public static readonly MethodInfo AppendFileFromStreamMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.ClearCommandChannel()"/></summary>
      public static readonly MethodInfo ClearCommandChannelMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.Connect(System.String, System.Int32)"/></summary>
      public static readonly MethodInfo ConnectMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.Connect(System.String, System.Int32, Quatezo.Net.SecurityMode)"/></summary>
      public static readonly MethodInfo ConnectWithSecurityMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.Disconnect()"/></summary>
      public static readonly MethodInfo DisconnectMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.FileExists(System.String)"/></summary>
      public static readonly MethodInfo FileExistsMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.GetCurrentDirectory()"/></summary>
      public static readonly MethodInfo GetCurrentDirectoryMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.GetDownloadStream(System.String, System.IO.SeekOrigin, System.Int64)"/></summary>
      public static readonly MethodInfo GetDownloadStreamMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.DownloadFile(System.String, System.String,System.Int64, System.Int64)"/></summary>
      public static readonly MethodInfo DownloadFileToPathMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.DownloadFile(System.String, System.IO.Stream, System.Int64)"/></summary>
      public static readonly MethodInfo DownloadFileToStreamMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.FtpWebRequest.GetRequestStream()"/></summary>
      public static readonly MethodInfo WebRequestGetRequestStreamMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.FtpWebRequest.GetResponse()"/></summary>
      public static readonly MethodInfo WebRequestGetResponseMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.GetUploadStream(System.String, System.IO.SeekOrigin, System.Int64)"/></summary>
      public static readonly MethodInfo GetUploadStreamMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.KeepAlive()"/></summary>
      public static readonly MethodInfo KeepAliveMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.Authenticate(System.String, System.String)"/></summary>
      public static readonly MethodInfo AuthenticateMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.UploadFile(System.String, System.String, System.Int64, System.Int64, System.Int64)"/></summary>
      public static readonly MethodInfo UploadFileFromPathMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.UploadFile(System.IO.Stream, System.String, System.Int64, System.Int64)"/></summary>
      public static readonly MethodInfo UploadFileFromStreamMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.UploadUniqueFile(System.String)"/></summary>
      public static readonly MethodInfo UploadUniqueFileFromPathMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.UploadUniqueFile(System.IO.Stream)"/></summary>
      public static readonly MethodInfo UploadUniqueFileFromStreamMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.ReadResponse()"/></summary>
      public static readonly MethodInfo ReadResponseMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.Rename(System.String, System.String)"/></summary>
      public static readonly MethodInfo RenameMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.SendCommand(System.String)"/></summary>
      public static readonly MethodInfo SendCommandMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.UploadFiles(System.String, System.String, Quatezo.IO.TransferOptions)"/></summary>
      public static readonly MethodInfo UploadFilesWithOptionsMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.UploadFiles(System.String, System.String[], System.String, Quatezo.IO.TransferOptions)"/></summary>
      public static readonly MethodInfo UploadFilesByNamesMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.UploadFiles(System.String, Quatezo.IO.IFileInfo[], System.String, Quatezo.IO.TransferOptions)"/></summary>
      public static readonly MethodInfo UploadFilesByInfosMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.UploadFiles(System.String, System.String, System.String)"/></summary>
      public static readonly MethodInfo UploadFilesWithPatternMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.DownloadFiles(System.String, System.String, Quatezo.IO.TransferOptions)"/></summary>
      public static readonly MethodInfo DownloadFilesWithOptionsMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.DownloadFiles(System.String, System.String[], System.String, Quatezo.IO.TransferOptions)"/></summary>
      public static readonly MethodInfo DownloadFilesByNamesMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.DownloadFiles(System.String, Quatezo.IO.IFileInfo[], System.String, Quatezo.IO.TransferOptions)"/></summary>
      public static readonly MethodInfo DownloadFilesByInfosMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.DownloadFiles(System.String, System.String, System.String)"/></summary>
      public static readonly MethodInfo DownloadFilesWithPatternMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.MoveFiles(System.String, System.String, Quatezo.IO.TransferOptions)"/></summary>
      public static readonly MethodInfo MoveFilesWithOptionsMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.MoveFiles(System.String, System.String[], System.String, Quatezo.IO.TransferOptions)"/></summary>
      public static readonly MethodInfo MoveFilesByNamesMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.MoveFiles(System.String, Quatezo.IO.IFileInfo[], System.String, Quatezo.IO.TransferOptions)"/></summary>
      public static readonly MethodInfo MoveFilesByInfosMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.MoveFiles(System.String, System.String, System.String)"/></summary>
      public static readonly MethodInfo MoveFilesWithPatternMethod;
      /// <summary>Method information of function <see cref="Quatezo.Net.Ftp.MoveFiles(System.String, System.String)"/></summary>
      public static readonly MethodInfo MoveFilesMethod;
      
      /// <summary>
      /// The static constructor runs once, before the first access to any field, and fills every
      /// handle by name plus exact parameter types. Type.GetMethod returns null rather than
      /// throwing when no public overload matches, so a renamed method or a changed signature on
      /// Ftp or FtpWebRequest leaves the matching field null here, and the failure only shows later
      /// when a caller invokes it.
      /// </summary>
      static FtpReflection()
      {
        // The three SetFilePermissions lookups share one name and differ only in the second
        // parameter type, so the Type array alone picks the overload; keep each array in step with
        // the field it fills.
        SetFilePermissionsByPermissionsMethod = typeof( Ftp ).GetMethod( "SetFilePermissions", new Type[] {typeof(String), typeof(FtpFilePermissions)} );
        SetFilePermissionsByModeMethod = typeof( Ftp ).GetMethod( "SetFilePermissions", new Type[] {typeof(String), typeof(System.Int32)} );
        SetFilePermissionsByStringMethod = typeof( Ftp ).GetMethod( "SetFilePermissions", new Type[] {typeof(String), typeof(String)} );
        // The multiple-file permission overloads likewise differ only in their second parameter,
        // with the Boolean and SearchCondition positions identical in all three.
        SetMultipleFilesPermissionsByPermissionsMethod = typeof( Ftp ).GetMethod( "SetMultipleFilesPermissions", new Type[] {typeof(String), typeof(FtpFilePermissions), typeof(Boolean), typeof(SearchCondition)} );
        SetMultipleFilesPermissionsByModeMethod = typeof( Ftp ).GetMethod( "SetMultipleFilesPermissions", new Type[] {typeof(String), typeof(System.Int32), typeof(Boolean), typeof(SearchCondition)} );
        SetMultipleFilesPermissionsByStringMethod = typeof( Ftp ).GetMethod( "SetMultipleFilesPermissions", new Type[] {typeof(String), typeof(String), typeof(Boolean), typeof(SearchCondition)} );
        // An empty Type array selects the parameterless overload only; passing no array would
        // instead match by name and could throw when several overloads share that name.
        GetServerTimeDifferenceMethod = typeof( Ftp ).GetMethod( "GetServerTimeDifference", new Type[] {} );
        // The stream and path forms of ResumeUploadFile are told apart only by the first
        // parameter, Stream against String.
        ResumeUploadFileFromStreamMethod = typeof( Ftp ).GetMethod( "ResumeUploadFile", new Type[] {typeof(System.IO.Stream), typeof(String)} );
        ResumeUploadFileFromPathMethod = typeof( Ftp ).GetMethod( "ResumeUploadFile", new Type[] {typeof(String), typeof(String)} );
        ResumeDownloadFileMethod = typeof( Ftp ).GetMethod( "ResumeDownloadFile", new Type[] {typeof(String), typeof(String)} );
        // The path form of AppendFile takes two Int64 values and the stream form one, so the
        // argument count also separates these overloads.
        AppendFileFromPathMethod = typeof( Ftp ).GetMethod( "AppendFile", new Type[] {typeof(String), typeof(String), typeof(System.Int64), typeof(System.Int64)} );
        AppendFileFromStreamMethod = typeof( Ftp ).GetMethod( "AppendFile", new Type[] {typeof(System.IO.Stream), typeof(String), typeof(System.Int64)} );
        ClearCommandChannelMethod = typeof( Ftp ).GetMethod( "ClearCommandChannel", new Type[] {} );
        // ConnectMethod and ConnectWithSecurityMethod share a name; the extra SecurityMode
        // parameter is what selects the second one.
        ConnectMethod  = typeof( Ftp ).GetMethod( "Connect", new Type[] {typeof(String), typeof(System.Int32)} );
        ConnectWithSecurityMethod = typeof( Ftp ).GetMethod( "Connect", new Type[] {typeof(String), typeof(System.Int32), typeof(SecurityMode)} );
        DisconnectMethod = typeof( Ftp ).GetMethod( "Disconnect", new Type[] {} );
        FileExistsMethod = typeof( Ftp ).GetMethod( "FileExists", new Type[] {typeof(String)} );
        GetCurrentDirectoryMethod = typeof( Ftp ).GetMethod( "GetCurrentDirectory", new Type[] {} );
        GetDownloadStreamMethod = typeof( Ftp ).GetMethod( "GetDownloadStream", new Type[] {typeof(String), typeof(SeekOrigin), typeof(System.Int64)} );
        // The path form of DownloadFile takes two Int64 values after the names and the stream form
        // one; an invoke must pass an object array of that exact length.
        DownloadFileToPathMethod = typeof( Ftp ).GetMethod( "DownloadFile", new Type[] {typeof(String), typeof(String), typeof(System.Int64), typeof(System.Int64)} );
        DownloadFileToStreamMethod = typeof( Ftp ).GetMethod( "DownloadFile", new Type[] {typeof(String), typeof(System.IO.Stream), typeof(System.Int64)} );
        // These two handles come from FtpWebRequest rather than Ftp, so they must be invoked on an
        // FtpWebRequest instance.
        WebRequestGetRequestStreamMethod = typeof( FtpWebRequest ).GetMethod( "GetRequestStream", new Type[] {} );
        WebRequestGetResponseMethod = typeof( FtpWebRequest ).GetMethod( "GetResponse", new Type[] {} );
        GetUploadStreamMethod = typeof( Ftp ).GetMethod( "GetUploadStream", new Type[] {typeof(String), typeof(SeekOrigin), typeof(System.Int64)} );
        KeepAliveMethod = typeof( Ftp ).GetMethod( "KeepAlive", new Type[] {} );
        AuthenticateMethod = typeof( Ftp ).GetMethod( "Authenticate", new Type[] {typeof(String), typeof(String)} );
        // The path form of UploadFile takes three Int64 values and the stream form two; the counts
        // here must match the overloads on Ftp exactly.
        UploadFileFromPathMethod = typeof( Ftp ).GetMethod( "UploadFile", new Type[] {typeof(String), typeof(String), typeof(System.Int64), typeof(System.Int64), typeof(System.Int64)} );
        UploadFileFromStreamMethod = typeof( Ftp ).GetMethod( "UploadFile", new Type[] {typeof(System.IO.Stream), typeof(String), typeof(System.Int64), typeof(System.Int64)} );
        UploadUniqueFileFromPathMethod = typeof( Ftp ).GetMethod( "UploadUniqueFile", new Type[] {typeof(String)} );
        UploadUniqueFileFromStreamMethod = typeof( Ftp ).GetMethod( "UploadUniqueFile", new Type[] {typeof(System.IO.Stream)} );
        ReadResponseMethod = typeof( Ftp ).GetMethod( "ReadResponse", new Type[] {} );
        RenameMethod = typeof( Ftp ).GetMethod( "Rename", new Type[] {typeof(String), typeof(String)} );
        SendCommandMethod = typeof( Ftp ).GetMethod( "SendCommand", new Type[] {typeof(String)} );
        // Each of UploadFiles, DownloadFiles and MoveFiles is looked up in the same four shapes:
        // names as one String, as String[], or as IFileInfo[], each with TransferOptions, plus a
        // three-String form without options.
        UploadFilesWithOptionsMethod = typeof( Ftp ).GetMethod( "UploadFiles", new Type[] {typeof(String), typeof(String), typeof(TransferOptions)} );
        UploadFilesByNamesMethod = typeof( Ftp ).GetMethod( "UploadFiles", new Type[] {typeof(String), typeof(String[]), typeof(String), typeof(TransferOptions)} );
        UploadFilesByInfosMethod = typeof( Ftp ).GetMethod( "UploadFiles", new Type[] {typeof(String), typeof(IFileInfo[]), typeof(String), typeof(TransferOptions)} );
        // This overload and the one with options both have three parameters, so only the third
        // type, String against TransferOptions, tells them apart.
        UploadFilesWithPatternMethod = typeof( Ftp ).GetMethod( "UploadFiles", new Type[] {typeof(String), typeof(String), typeof(String)} );
        DownloadFilesWithOptionsMethod = typeof( Ftp ).GetMethod( "DownloadFiles", new Type[] {typeof(String), typeof(String), typeof(TransferOptions)} );
        DownloadFilesByNamesMethod = typeof( Ftp ).GetMethod( "DownloadFiles", new Type[] {typeof(String), typeof(String[]), typeof(String), typeof(TransferOptions)} );
        DownloadFilesByInfosMethod = typeof( Ftp ).GetMethod( "DownloadFiles", new Type[] {typeof(String), typeof(IFileInfo[]), typeof(String), typeof(TransferOptions)} );
        DownloadFilesWithPatternMethod = typeof( Ftp ).GetMethod( "DownloadFiles", new Type[] {typeof(String), typeof(String), typeof(String)} );
        MoveFilesWithOptionsMethod = typeof( Ftp ).GetMethod( "MoveFiles", new Type[] {typeof(String), typeof(String), typeof(TransferOptions)} );
        MoveFilesByNamesMethod = typeof( Ftp ).GetMethod( "MoveFiles", new Type[] {typeof(String), typeof(String[]), typeof(String), typeof(TransferOptions)} );
        MoveFilesByInfosMethod = typeof( Ftp ).GetMethod( "MoveFiles", new Type[] {typeof(String), typeof(IFileInfo[]), typeof(String), typeof(TransferOptions)} );
        MoveFilesWithPatternMethod = typeof( Ftp ).GetMethod( "MoveFiles", new Type[] {typeof(String), typeof(String), typeof(String)} );
        // MoveFiles has a fifth, two-String form that the upload and download groups lack, so this
        // lookup has no counterpart above.
        MoveFilesMethod = typeof( Ftp ).GetMethod( "MoveFiles", new Type[] {typeof(String), typeof(String)} );
      }
    }
    
    /// <summary>
    /// Immutable pair of a handled flag and an integer code; both are fixed by the constructor and
    /// have no setters.
    /// </summary>
    internal class ExceptionSemantic
    {
      
      private readonly Boolean handled;
      private readonly Int32 code;
      
      /// <summary>
      /// The constructor is internal, so only code in this assembly can create instances; other
      /// code gets the shared Default or instances handed out from here.
      /// </summary>
      internal ExceptionSemantic( Boolean handled, Int32 code )
      {
        this.handled = handled;
        this.code = code;
      }
      
      public Boolean Handled
      {
        get
    {
      return handled;
    }
      }
      
      public Int32 Code
      {
        get
    {
      return code;
    }
      }
      
      /// <summary>
      /// Shared default instance with Handled true and Code 0. It is one object reused by every
      /// caller, which is only sound because both fields are readonly.
      /// </summary>
      internal static readonly ExceptionSemantic Default = new ExceptionSemantic( true, 0 );
    }
