/*
 * Resolves images, icons, colors and strings by name for a chosen language and day/night mode. It
 * tries several resource sources in a fixed order and falls back to a database. Callers set
 * _AppName and may call ChangeLanguage and ChangeDayNight. Those settings build the resource
 * assembly and root names, and any change clears all six resource managers, the language-DLL
 * flags, the database handle and the image cache through CleanupMemory. Image and color lookups
 * try a language DLL in a subfolder named after the culture, then the shared resource assembly's
 * plain root, then its language-suffixed root, and last the database; strings come only from the
 * database.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Interop;

namespace Lorvolin.PRIVATRA.ICV.APFW.Resource
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public class ICVResource
    {
        /// <summary>
        /// Formatted with _AppName plus the day/night suffix. With _AppName "X" and Night mode it
        /// gives "ICVAPL_XNightResource.resources". That string is the assembly name passed to
        /// Assembly.Load and, with ".dll" added, the file name of the language DLL.
        /// </summary>
        const string resourceFile = "ICVAPL_{0}Resource.resources";
        /// <summary>
        /// Base names of the image and color resource roots. The day/night suffix fills {0}, giving
        /// "Image", "DayImage" or "NightImage", and likewise for Color. Language-specific lookups
        /// append "." and the culture name.
        /// </summary>
        const string imageResourceRootNameLang = "{0}Image";
        const string colorResourceRootNameLang = "{0}Color";

        /// <summary>
        /// Part of the resource assembly name and the key the database is opened with, so it must
        /// be set before the first lookup. A null value formats as an empty string.
        /// </summary>
        public static string _AppName = null;
        /// <summary>
        /// Frees the GDI bitmap handle that Bitmap.GetHbitmap creates; ConvertBitmapToBitmapSource
        /// calls it in a finally block.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Shared resource assembly with the root that has no language suffix. It is created on
        /// first use and set back to null on every language or day/night change.
        /// </summary>
        static ResourceManager imageResourceManager = null;
        /// <summary>
        /// Same shared assembly, but with the language-suffixed root; it is tried after
        /// imageResourceManager.
        /// </summary>
        static ResourceManager imageResourceManager2 = null;
        /// <summary>
        /// Language-suffixed root inside the language DLL from the culture subfolder; it is tried
        /// first.
        /// </summary>
        static ResourceManager imageResourceManagerLang = null;
        /// <summary>
        /// The check is done once per language and day/night setting. CleanupMemory resets these
        /// two flags, so after a language or day/night change the language DLL is searched again.
        /// </summary>
        static bool isNotExistLanguageResourceDll = false;      //言語dllがない場合True
        /// <summary>
        /// Image and color lookups share these two flags. Once the DLL is found, the lookup block
        /// still runs for whichever of imageResourceManagerLang or colorResourceManagerLang is
        /// still null. Once it is found missing, both lookups skip it.
        /// </summary>
        static bool isLanguageResourceDllChecked = false;

        /// <summary>
        /// Color counterparts of the three image managers, tried in the same order and reset
        /// together with them.
        /// </summary>
        static ResourceManager colorResourceManager = null;
        static ResourceManager colorResourceManager2 = null;
        static ResourceManager colorResourceManagerLang = null;

        /// <summary>
        /// Database connection opened lazily by the db* methods for the current _AppName and
        /// _language. CleanupMemory drops it, so the next database lookup opens a new one with the
        /// new settings.
        /// </summary>
        private static resourceLib icvapl_resourceLib;

        /// <summary>
        /// None adds no suffix to any resource name; Day and Night add their enum names.
        /// </summary>
        public enum DayNight { None, Day, Night };
        /// <summary>
        /// Culture name such as "en-US". The lookup methods set it to "en-US" when it is still null
        /// or empty.
        /// </summary>
        private static string _language = null;
        private static DayNight _daynight = DayNight.None;

        /// <summary>
        /// Converted images keyed by resource name. Only successful lookups are stored, so a
        /// missing name is searched again on every call.
        /// </summary>
        static Dictionary<string, BitmapSource> imageDictionary = new Dictionary<string, BitmapSource>();

        #region Privated Method

        /// <summary>
        /// Example: _AppName "X" with DayNight.Day gives "ICVAPL_XDayResource.resources"; with None
        /// the suffix is empty.
        /// </summary>
        private static string getResourceFile()
        {
            string daynight = "";
            if (_daynight != DayNight.None)
            {
                daynight = _daynight.ToString(); ;
            }
            return string.Format(resourceFile, _AppName + daynight);

        }

        private static string getImageResourceRootName()
        {
            string daynight = "";
            if (_daynight != DayNight.None)
            {
                daynight = _daynight.ToString();
            }
            return String.Format(imageResourceRootNameLang, daynight);
        }

        private static string getColorResourceRootName()
        {
            string daynight = "";
            if (_daynight != DayNight.None)
            {
                daynight = _daynight.ToString();
            }
            return String.Format(colorResourceRootNameLang, daynight);
        }

        /// <summary>
        /// Setting the same mode again keeps all caches. A different mode clears them so that later
        /// lookups use the new suffix.
        /// </summary>
        public static void ChangeDayNight(DayNight daynight)
        {
            if (_daynight != daynight)
            {
                _daynight = daynight;
                CleanupMemory();
            }
        }

        /// <summary>
        /// The first call always clears the caches because _language starts as null. Later calls
        /// clear them only when the name differs, compared case-sensitively.
        /// </summary>
        public static void ChangeLanguage(string lang)
        {
            if (_language == null || _language.Equals(lang) == false)
            {
                _language = lang;
                CleanupMemory();
            }
        }

        /// <summary>
        /// Strings come only from the database, never from resource files. A null or empty result
        /// is returned as an empty string, and database errors are rethrown to the caller.
        /// </summary>
        public static string GetString(string name)
        {
            string dbstring = dbGetString(name);
            if (!string.IsNullOrEmpty(dbstring))
                return dbstring;
            return "";
        }

        /// <summary>
        /// Only drops references. BitmapSources handed out earlier stay with their holders, and the
        /// next lookup rebuilds the managers and reopens the database.
        /// </summary>
        private static void CleanupMemory()
        {
            imageResourceManager = null;
            imageResourceManager2 = null;
            imageResourceManagerLang = null;

            colorResourceManager = null;
            colorResourceManager2 = null;
            colorResourceManagerLang = null;

            isNotExistLanguageResourceDll = false;
            isLanguageResourceDllChecked = false;

            icvapl_resourceLib = null;

            imageDictionary.Clear();
        }

        /// <summary>
        /// Returns the cached BitmapSource for the name. Otherwise it searches the four sources in
        /// order and caches the first Bitmap or Icon found, or returns null if none has it. Errors
        /// in the three resource steps are swallowed and fall through to the next source, but
        /// exceptions from the database step reach the caller.
        /// </summary>
        public static BitmapSource GetBitmapSource(string name)
        {
            if (imageDictionary.ContainsKey(name))
            {
                return imageDictionary[name];
            }

            if (string.IsNullOrEmpty(_language))
            {
                _language = "en-US";
            }

            Bitmap bitmap = null;
            try
            {
                // Runs until the image manager is made; if the file was found missing since start or
                // the last language or day/night change, the language DLL is skipped until the next change.
                if (imageResourceManagerLang == null && (isLanguageResourceDllChecked == false || isNotExistLanguageResourceDll == false))
                {
                    string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    // Relative path under the executable's directory, for example
                    // "ja-JP\ICVAPL_XNightResource.resources.dll", where the folder name is the
                    // culture name.
                    string resLangDllFileName = string.Format("{0}\\{1}.dll", _language, getResourceFile());
                    // A missing file marks the DLL as absent, which stops later calls from
                    // checking the disk again until CleanupMemory runs.
                    if (File.Exists(Path.Combine(exeDir, resLangDllFileName)) == false)
                    {
                        isNotExistLanguageResourceDll = true;
                    }
                    isLanguageResourceDllChecked = true;

                    if (isNotExistLanguageResourceDll == false)
                    {
                        Assembly assembly = System.Reflection.Assembly.LoadFile(Path.Combine(exeDir, resLangDllFileName));
                        // The base name becomes, for example, "NightImage.ja-JP"; the resources
                        // inside the DLL must carry that name.
                        imageResourceManagerLang = new ResourceManager(getImageResourceRootName() + "." + _language, assembly);
                    }
                }


                if (isLanguageResourceDllChecked && isNotExistLanguageResourceDll == false
                    && imageResourceManagerLang != null)
                {
                    // Asks for the current culture explicitly. CreateSpecificCulture throws for an
                    // unknown culture name, and the catch below turns that into a fall-through to
                    // the shared assembly.
                    object obj = imageResourceManagerLang.GetObject(name, CultureInfo.CreateSpecificCulture(_language));
                    if (obj != null)
                    {
                        if (obj is Bitmap)
                        {
                            // The GDI+ object is disposed after conversion; only the BitmapSource
                            // is kept and cached.
                            BitmapSource retBitmapSource = ConvertBitmapToBitmapSource((Bitmap)obj);
                            (obj as Bitmap).Dispose();
                            imageDictionary[name] = retBitmapSource;
                            return retBitmapSource;
                        }
                        else if (obj is Icon)
                        {
                            BitmapSource retBitmapSource = ConvertIconToBitmapSource((Icon)obj);
                            (obj as Icon).Dispose();
                            imageDictionary[name] = retBitmapSource;
                            return retBitmapSource;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            try     //共通のresource.dllから読む
            {
                if (imageResourceManager == null)
                {
                    // Assembly.Load resolves the assembly by the name from getResourceFile. If
                    // loading or lookup fails, the error is swallowed and the next source is
                    // tried.
                    imageResourceManager = new ResourceManager(getImageResourceRootName(),
                        System.Reflection.Assembly.Load(getResourceFile()));
                }
                object obj = imageResourceManager.GetObject(name);
                if (obj != null)
                {
                    if (obj is Bitmap)
                    {
                        BitmapSource retBitmapSource = ConvertBitmapToBitmapSource((Bitmap)obj);
                        (obj as Bitmap).Dispose();
                        imageDictionary[name] = retBitmapSource;
                        return retBitmapSource;
                    }
                    else if (obj is Icon)
                    {
                        BitmapSource retBitmapSource = ConvertIconToBitmapSource((Icon)obj);
                        (obj as Icon).Dispose();
                        imageDictionary[name] = retBitmapSource;
                        return retBitmapSource;
                    }
                    // A non-null entry that is neither a Bitmap nor an Icon ends the search with
                    // null. In that case the language-suffixed root and the database are not
                    // tried.
                    return null;
                }
            }
            catch (Exception ex)
            {
            }

            try     //言語別のresource.dllから読む
            {
                if (imageResourceManager2 == null)
                {
                    // Same assembly as the previous step, but with the language-suffixed root, for
                    // example "DayImage.en-US".
                    imageResourceManager2 = new ResourceManager(getImageResourceRootName() + "." + _language,
                        System.Reflection.Assembly.Load(getResourceFile()));
                }
                object obj = imageResourceManager2.GetObject(name);
                if (obj != null)
                {
                    if (obj is Bitmap)
                    {
                        BitmapSource retBitmapSource = ConvertBitmapToBitmapSource((Bitmap)obj);
                        (obj as Bitmap).Dispose();
                        imageDictionary[name] = retBitmapSource;
                        return retBitmapSource;
                    }
                    else if (obj is Icon)
                    {
                        BitmapSource retBitmapSource = ConvertIconToBitmapSource((Icon)obj);
                        (obj as Icon).Dispose();
                        imageDictionary[name] = retBitmapSource;
                        return retBitmapSource;
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
            }

            // Last resort is the database; this call sits outside any try block.
            bitmap = dbGetImage(name);
            if (bitmap != null)
            {
                BitmapSource retBitmapSource = ConvertBitmapToBitmapSource(bitmap);
                bitmap.Dispose();
                imageDictionary[name] = retBitmapSource;
                return retBitmapSource;
            }

            return null;
        }

        /// <summary>
        /// Resolves a color through the same four sources as images, but nothing is cached, so
        /// every call repeats the lookups. Throws if no source yields a color.
        /// </summary>
        public static System.Windows.Media.Color GetColor(string name)
        {
            if (string.IsNullOrEmpty(_language))
            {
                _language = "en-US";
            }

            try     //言語別の.dllから読む
            {
                if (colorResourceManagerLang == null && (isLanguageResourceDllChecked == false || isNotExistLanguageResourceDll == false))
                {
                    string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    string resLangDllFileName = string.Format("{0}\\{1}.dll", _language, getResourceFile());
                    if (File.Exists(Path.Combine(exeDir, resLangDllFileName)) == false)
                    {
                        isNotExistLanguageResourceDll = true;
                    }
                    isLanguageResourceDllChecked = true;

                    if (isNotExistLanguageResourceDll == false)
                    {
                        Assembly assembly = System.Reflection.Assembly.LoadFile(Path.Combine(exeDir, resLangDllFileName));
                        // Uses the suffixed Color root, for example "NightColor.ja-JP", in the
                        // same language DLL that the image lookups load.
                        colorResourceManagerLang = new ResourceManager(getColorResourceRootName() + "." + _language, assembly);
                    }
                }

                if (isLanguageResourceDllChecked && isNotExistLanguageResourceDll == false
                   && colorResourceManagerLang != null)
                {
                    object obj = colorResourceManagerLang.GetObject(name, CultureInfo.CreateSpecificCulture(_language));
                    // A non-string entry is ignored, and the next source is tried.
                    if (obj != null && obj is string)
                    {
                        // Entries are decimal channel values separated by single spaces, so "255
                        // 128 0" gives R 255, G 128, B 0 with alpha 255. A value over 255, a
                        // non-number or fewer than three parts throws, and the catch moves on to
                        // the next source. Parts after the third are ignored.
                        string[] rgb = ((string)obj).Split(' ');
                        byte r = Convert.ToByte(rgb[0]); byte g = Convert.ToByte(rgb[1]); byte b = Convert.ToByte(rgb[2]);
                        System.Windows.Media.Color retColor = System.Windows.Media.Color.FromRgb(r, g, b);
                        return retColor;
                    }
                }
            }
            catch
            {
            }

            try     //共通のresource.dllから読む
            {
                if (colorResourceManager == null)
                {
                    colorResourceManager = new ResourceManager(getColorResourceRootName(), System.Reflection.Assembly.Load(getResourceFile()));
                }
                object obj = colorResourceManager.GetObject(name);
                if (obj != null && obj is string)
                {
                    string[] rgb = ((string)obj).Split(' ');
                    byte r = Convert.ToByte(rgb[0]); byte g = Convert.ToByte(rgb[1]); byte b = Convert.ToByte(rgb[2]);
                    System.Windows.Media.Color retColor = System.Windows.Media.Color.FromRgb(r, g, b);
                    return retColor;
                }
            }
            catch (Exception ex)
            {
            }

            try     //言語別のresource.dllから読む
            {
                if (colorResourceManager2 == null)
                {
                    colorResourceManager2 = new ResourceManager(getColorResourceRootName() + "." + _language, System.Reflection.Assembly.Load(getResourceFile()));
                }
                object obj = colorResourceManager2.GetObject(name);
                if (obj != null && obj is string)
                {
                    string[] rgb = ((string)obj).Split(' ');
                    byte r = Convert.ToByte(rgb[0]); byte g = Convert.ToByte(rgb[1]); byte b = Convert.ToByte(rgb[2]);
                    System.Windows.Media.Color retColor = System.Windows.Media.Color.FromRgb(r, g, b);
                    return retColor;
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                // Database failures, including a failed open, are swallowed here, so the not-found
                // exception below is what callers see.
                System.Windows.Media.Color? dbcolor = dbGetColor(name);
                if (dbcolor != null)
                {
                    return (System.Windows.Media.Color)dbcolor;
                }
            }
            catch
            {

            }
            throw new Exception(string.Format("Resource {0} is not found.", name));
        }

        /// <summary>
        /// Sets the window's title-bar icon from the three resource sources; the database is not
        /// consulted. All three sources are tried even after a hit, and a later hit replaces an
        /// earlier one, so the last source holding an Icon under the name wins. If none does, the
        /// window's icon is left unchanged.
        /// </summary>
        public static void SetIcon(System.Windows.Window window, string name)
        {
            Icon icon = null;
            if (string.IsNullOrEmpty(_language))
            {
                _language = "en-US";
            }

            try     //言語別のresource.dllから読む
            {
                if (imageResourceManagerLang == null && (isLanguageResourceDllChecked == false || isNotExistLanguageResourceDll == false))
                {
                    string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    string resLangDllFileName = string.Format("{0}\\{1}.dll", _language, getResourceFile());
                    if (File.Exists(Path.Combine(exeDir, resLangDllFileName)) == false)
                    {
                        isNotExistLanguageResourceDll = true;
                    }
                    isLanguageResourceDllChecked = true;

                    if (isNotExistLanguageResourceDll == false)
                    {
                        Assembly assembly = System.Reflection.Assembly.LoadFile(Path.Combine(exeDir, resLangDllFileName));
                        imageResourceManagerLang = new ResourceManager(getImageResourceRootName() + "." + _language, assembly);
                    }
                }

                if (isLanguageResourceDllChecked && isNotExistLanguageResourceDll == false)
                {
                    object obj = imageResourceManagerLang.GetObject(name, CultureInfo.CreateSpecificCulture(_language));
                    if (obj != null && obj is Icon)
                    {
                        icon = (Icon)obj;
                    }
                }
            }
            catch (Exception ex)
            {
            }


            try     //共通のresource.dllから読む
            {
                if (imageResourceManager == null)
                {
                    imageResourceManager = new ResourceManager(getImageResourceRootName(), System.Reflection.Assembly.Load(getResourceFile()));
                }
                object obj = imageResourceManager.GetObject(name);
                if (obj != null && obj is Icon)
                {
                    icon = (Icon)obj;
                }
            }
            catch (Exception ex)
            {
            }

            try     //言語別のresource.dllから読む
            {
                if (imageResourceManager2 == null)
                {
                    imageResourceManager2 = new ResourceManager(getImageResourceRootName() + "." + _language, System.Reflection.Assembly.Load(getResourceFile()));
                }
                object obj = imageResourceManager2.GetObject(name);
                if (obj != null && obj is Icon)
                {
                    icon = (Icon)obj;
                }
            }
            catch (Exception ex)
            {
            }

            if (icon != null)
            {
                // Window.Icon needs a WPF ImageSource, so the GDI+ icon is written to memory in
                // icon format and decoded with BitmapFrame. The seek rewinds the stream so
                // decoding starts at the first byte.
                MemoryStream stream = new MemoryStream();
                icon.Save(stream);
                stream.Seek(0, SeekOrigin.Begin);
                window.Icon = BitmapFrame.Create(stream);
            }
        }

        /// <summary>
        /// Runs the same three-source search and replacement order as SetIcon and returns the
        /// System.Drawing.Icon itself, or null. Nothing is cached or disposed here, so the caller
        /// holds the icon.
        /// </summary>
        public static Icon GetIcon(string name)
        {
            Icon icon = null;

            if (string.IsNullOrEmpty(_language))
            {
                _language = "en-US";
            }

            try     //言語別のresource.dllから読む
            {
                if (imageResourceManagerLang == null && (isLanguageResourceDllChecked == false || isNotExistLanguageResourceDll == false))
                {
                    string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    string resLangDllFileName = string.Format("{0}\\{1}.dll", _language, getResourceFile());
                    if (File.Exists(Path.Combine(exeDir, resLangDllFileName)) == false)
                    {
                        isNotExistLanguageResourceDll = true;
                    }
                    isLanguageResourceDllChecked = true;

                    if (isNotExistLanguageResourceDll == false)
                    {
                        Assembly assembly = System.Reflection.Assembly.LoadFile(Path.Combine(exeDir, resLangDllFileName));
                        imageResourceManagerLang = new ResourceManager(getImageResourceRootName() + "." + _language, assembly);
                    }
                }

                if (isLanguageResourceDllChecked && isNotExistLanguageResourceDll == false)
                {
                    object obj = imageResourceManagerLang.GetObject(name, CultureInfo.CreateSpecificCulture(_language));
                    if (obj != null && obj is Icon)
                    {
                        icon = (Icon)obj;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            try     //共通のresource.dllから読む
            {
                if (imageResourceManager == null)
                {
                    imageResourceManager = new ResourceManager(getImageResourceRootName(), System.Reflection.Assembly.Load(getResourceFile()));
                }
                object obj = imageResourceManager.GetObject(name);
                if (obj != null && obj is Icon)
                {
                    icon = (Icon)obj;
                }
            }
            catch (Exception ex)
            {
            }

            try     //言語別のresource.dllから読む
            {
                if (imageResourceManager2 == null)
                {
                    imageResourceManager2 = new ResourceManager(getImageResourceRootName() + "." + _language, System.Reflection.Assembly.Load(getResourceFile()));
                }
                object obj = imageResourceManager2.GetObject(name);
                if (obj != null && obj is Icon)
                {
                    icon = (Icon)obj;
                }
            }
            catch (Exception ex)
            {
            }

            return icon;

        }

        #endregion

        #region DBResources
        /// <summary>
        /// Opens the database on first use for _AppName and _language, and returns an empty string
        /// for this call if opening fails. Errors are rethrown to GetString.
        /// </summary>
        private static string dbGetString(string name)
        {
            string retStr = "";

            try
            {
                if (icvapl_resourceLib == null)
                {
                    icvapl_resourceLib = new resourceDB(_AppName);
                    if (!icvapl_resourceLib.Open(_language))
                    {
                        return string.Empty;
                    }
                }
                retStr = icvapl_resourceLib.GetString(name);
            }
            catch (Exception e)
            {
                throw e;
            }


            return retStr;
        }

        /// <summary>
        /// Returns the database image cast to Bitmap, or null when opening fails. An image that is
        /// not a Bitmap makes the cast throw, and that exception goes up through GetBitmapSource.
        /// </summary>
        private static Bitmap dbGetImage(string name)
        {
            Bitmap retImage = null;

            try
            {
                if (icvapl_resourceLib == null)
                {
                    icvapl_resourceLib = new resourceDB(_AppName);
                    if (!icvapl_resourceLib.Open(_language))
                    {
                        return null;
                    }
                    ;
                }

                retImage = (Bitmap)icvapl_resourceLib.GetImage(name);
            }
            catch (Exception e)
            {
                throw e;
            }

            return retImage;
        }

        /// <summary>
        /// Unlike the string and image helpers, a failed open throws here; GetColor catches it. A
        /// null result means the database has no color for the name.
        /// </summary>
        private static System.Windows.Media.Color? dbGetColor(string name)
        {
            try
            {
                if (icvapl_resourceLib == null)
                {
                    icvapl_resourceLib = new resourceDB(_AppName);
                    if (!icvapl_resourceLib.Open(_language))
                    {
                        throw new Exception("Database file open failed.");
                    };
                }

                return icvapl_resourceLib.GetColor(name);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        /// <summary>
        /// Converts through a GDI bitmap handle. The finally block deletes that handle whether or
        /// not the WPF conversion succeeds, because GetHbitmap leaves its release to the caller.
        /// </summary>
        private static BitmapSource ConvertBitmapToBitmapSource(Bitmap bitmap)
        {
            var hbitmap = bitmap.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(
                    hbitmap,
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hbitmap);
            }
        }

        /// <summary>
        /// Takes the whole icon as the source rectangle. The icon stays owned by the caller, which
        /// disposes it after this returns.
        /// </summary>
        private static BitmapSource ConvertIconToBitmapSource(Icon icon)
        {
            return Imaging.CreateBitmapSourceFromHIcon(
                icon.Handle,
                new Int32Rect(0, 0, icon.Width, icon.Height),
                BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
