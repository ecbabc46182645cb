/*
 * Declares two delegates whose signatures match ProgressView_UI_API's SetProgVar and
 * SetPrgBar…ValueMinMax methods.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using Lorvolin.PRIVATRA.ICV.BEC.Operator;
using Lorvolin.PRIVATRA.ICV;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    public delegate void apiSetPrgBarValue(string key, int val);
    public delegate void apiSetPrgBarValueMinMax(string key, int min, int max, int val);
}
