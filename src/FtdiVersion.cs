/*
 * Checks whether the ftdibus.sys driver already in the Windows driver store is at least as new as
 * the copy in a package directory. GetInstalledVersionIfNewer reads both file versions through
 * GetFtdiSysVersion, which searches a directory tree for ftdibus.sys. It then compares them with
 * IsVersionBNewer. The installed version is the highest one found across the ftdibus* folders of
 * the store.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace InstFtdi2
{
    public static class FtdiVersion
    {
        public static FileVersionInfo GetInstalledVersionIfNewer(string packageDirectory)
        {
            FileVersionInfo installedFileVersion = GetHighestInstalledVersion();
            FileVersionInfo packageFileVersion = GetFtdiSysVersion(packageDirectory);

            // A null installed version counts as older, so this returns null when nothing is
            // installed. Equal versions fall through and return the installed one.
            if (IsVersionBNewer(installedFileVersion, packageFileVersion)) return null;

            return installedFileVersion;
        }
        private static FileVersionInfo GetHighestInstalledVersion()
        {
            string SystemDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
            string DriverRepository = System.IO.Path.Combine(SystemDirectory, "DriverStore\\FileRepository");

            // Fallback folder, used only when the DriverStore repository does not exist.
            if (!Directory.Exists(DriverRepository))
            {
                DriverRepository = System.IO.Path.Combine(SystemDirectory, "DRVSTORE");
            }

            FileVersionInfo installedFileVersion = null;
            if (Directory.Exists(DriverRepository))
            {
                string[] subdirs = Directory.GetDirectories(DriverRepository, "ftdibus*");
                FileVersionInfo availableVersion;
                foreach (string subdir in subdirs)
                {
                    availableVersion = GetFtdiSysVersion(subdir);
                    // While nothing is kept yet, any result is taken, even null. After that, a
                    // folder's version replaces the kept one only if it is strictly newer.
                    if (IsVersionBNewer(installedFileVersion, availableVersion))
                    {
                        installedFileVersion = availableVersion;
                    }
                }
            }
            return installedFileVersion;
        }

        private static FileVersionInfo GetFtdiSysVersion(string dirname)
        {
            // Depth-first: a file in this directory wins over any deeper copy, and the first
            // subdirectory that yields a version ends the search.
            if (File.Exists(Path.Combine(dirname, "ftdibus.sys")))
            {
                return FileVersionInfo.GetVersionInfo(Path.Combine(dirname, "ftdibus.sys"));
            }

            string[] subdirs = Directory.GetDirectories(dirname);
            FileVersionInfo availableVersion;
            foreach (string subdir in subdirs)
            {
                availableVersion = GetFtdiSysVersion(subdir);
                if (availableVersion != null)
                    return availableVersion;
            }
            return null;
        }

        private static bool IsVersionBNewer(FileVersionInfo A, FileVersionInfo B)
        {
            // A null A loses to anything, even a null B, so null serves as the lowest starting
            // value.
            if (A == null) return true;
            if (B == null) return false;

            if (B.FileMajorPart > A.FileMajorPart) return true;
            if (B.FileMajorPart < A.FileMajorPart) return false;
            if (B.FileMinorPart > A.FileMinorPart) return true;
            if (B.FileMinorPart < A.FileMinorPart) return false;
            if (B.FileBuildPart > A.FileBuildPart) return true;
            if (B.FileBuildPart < A.FileBuildPart) return false;
            if (B.FilePrivatePart > A.FilePrivatePart) return true;

            return false;
        }
    }
}
