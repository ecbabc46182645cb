using Microsoft.Win32;


using System.Data.SqlClient;

using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.DataAccess.SQL;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ObjectResource;
using Lorvolin.PRIVATRA.ICV.BES.Configuration;
using Lorvolin.PRIVATRA.ICV.BES.RemoteProxy.AWS;

using Lorvolin.PRIVATRA.ICV.BES.RemoteProxy;
using Lorvolin.PRIVATRA.ICV.BES.RemoteProxy.Blob;
using Lorvolin.PRIVATRA.ICV.BES.RemoteProxy.Impl;
