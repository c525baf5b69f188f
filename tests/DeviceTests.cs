/*
 * Runs TSFileIOInterface against named devices that a Devices object sets up, with each test
 * placing files through devices.On and devices.Write and then checking both the returned
 * TSFILEIO_ERRORS code and the data. One test builds its own TSFileIOInterface so it can drive
 * StartComm by hand; the others take an already connected one from devices.Connect. A GetDirList
 * result starts with an entry for the listed folder itself, which the tests check has the
 * Directory attribute, so file names are compared after Skip(1). Several tests also show that
 * directory listings are cached between calls and what does and does not change that cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using TSFileTransfer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device calls through TSFileIOInterface, as both programs make them, on the stand-in.
    /// </summary>
    public class DeviceTests
    {
        [Fact]
        public void ConnectingNeedsOneDeviceOrThePreferredOne()
        {
            // Two devices are available at once, so StartComm has no single device to choose until
            // a preferred one is named.
            using (var devices = new Devices("Alpha", "Beta"))
            {
                var device = new TSFileIOInterface();
                List<string> names;
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.GetAvailableConnections(out names));
                // The order of connection names is not fixed, so they are sorted before comparing.
                Assert.Equal(new[] { "Alpha", "Beta" }, names.OrderBy(n => n).ToArray());

                ulong size; FILETIME time; FileAttributes attributes;
                // Any file call made before StartComm returns TSE_COMM_NOT_STARTED instead of
                // touching a device.
                Assert.Equal(TSFILEIO_ERRORS.TSE_COMM_NOT_STARTED, device.GetFileInfo("\\", out size, out time, out attributes));
                // With two devices and no preference set, StartComm fails instead of picking one.
                Assert.Equal(TSFILEIO_ERRORS.TSE_DEVICE_NOT_AVAILABLE, device.StartComm());

                device.SetPreferredConnection("Beta");
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.StartComm());
                bool connected;
                device.IsConnected(out connected);
                Assert.True(connected);
                string serial;
                // Here the serial number read back equals the device name given to Devices, which
                // shows Beta was the one connected.
                device.GetSerialNum(out serial);
                Assert.Equal("Beta", serial);

                device.StopComm();
                device.IsConnected(out connected);
                Assert.False(connected);
            }
        }

        [Fact]
        public void ListingStartsWithTheFolderAndMatchesThePattern()
        {
            using (var devices = new Devices("Unit"))
            {
                devices.Write(devices.On("Unit", @"\Data\a.txt"), "a");
                devices.Write(devices.On("Unit", @"\Data\B.TXT"), "b");
                devices.Write(devices.On("Unit", @"\Data\c.bin"), "c");
                // This file begins with a dot and must not appear in the listing checked below.
                devices.Write(devices.On("Unit", @"\Data\.hidden"), "own file of the stand-in");
                Directory.CreateDirectory(devices.On("Unit", @"\Data\Sub"));
                var device = devices.Connect();

                List<Win32FileInfo> list;
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.GetDirList(@"\Data\*.*", out list));
                // Ordinal order sorts upper case before lower case, so B.TXT and Sub come ahead of
                // a.txt and c.bin.
                Assert.Equal(new[] { "B.TXT", "Sub", "a.txt", "c.bin" }, list.Skip(1).Select(f => f.name).OrderBy(n => n, StringComparer.Ordinal));
                Assert.NotEqual(0, (int)(list[0].attributes & FileAttributes.Directory));
                Assert.NotEqual(0, (int)(list.Single(f => f.name == "Sub").attributes & FileAttributes.Directory));

                // Clearing the cache makes the *.txt listing come from the device again and not
                // from the *.* result just read.
                device.ClearDirCache();
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.GetDirList(@"\Data\*.txt", out list));
                // The pattern matches regardless of case: *.txt also finds B.TXT.
                Assert.Equal(new[] { "B.TXT", "a.txt" }, list.Skip(1).Select(f => f.name).OrderBy(n => n, StringComparer.Ordinal));

                // A pattern in a folder that does not exist fails as a bad directory and not as an
                // empty list.
                Assert.Equal(TSFILEIO_ERRORS.TSE_INVALID_DIRECTORY, device.GetDirList(@"\Missing\*.*", out list));
            }
        }

        [Fact]
        public void FileInfoTellsMissingFolderFromMissingFile()
        {
            using (var devices = new Devices("Unit"))
            {
                devices.Write(devices.On("Unit", @"\Data\a.txt"), "12345");
                var device = devices.Connect();

                ulong size; FILETIME time; FileAttributes attributes;
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.GetFileInfo(@"\Data\a.txt", out size, out time, out attributes));
                // The five characters "12345" are written as five bytes, and that is the size
                // reported.
                Assert.Equal(5UL, size);
                Assert.Equal(0, (int)(attributes & FileAttributes.Directory));
                // IsDirectory also accepts forward slashes.
                Assert.True(device.IsDirectory("/Data"));

                Win32FileInfo info;
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.GetFileInfo(@"\Data\a.txt", out info));
                Assert.Equal("a.txt", info.name);
                // Both FILETIME halves are ints, so each is cast to uint before combining; a low
                // half of -1 then gives 0xFFFFFFFF and does not sign-extend over the high half.
                var written = DateTime.FromFileTimeUtc(((long)(uint)info.ftLastWriteTime.dwHighDateTime << 32) | (uint)info.ftLastWriteTime.dwLowDateTime);
                // A two-second tolerance allows for the precision of the stored write time.
                Assert.Equal(File.GetLastWriteTimeUtc(devices.On("Unit", @"\Data\a.txt")), written, TimeSpan.FromSeconds(2));

                Assert.Equal(TSFILEIO_ERRORS.TSE_INVALID_FILE, device.GetFileInfo(@"\Data\none.txt", out size, out time, out attributes));
                // The same missing name gives TSE_INVALID_FILE when its folder exists and
                // TSE_INVALID_DIRECTORY when it does not.
                Assert.Equal(TSFILEIO_ERRORS.TSE_INVALID_DIRECTORY, device.GetFileInfo(@"\None\a.txt", out size, out time, out attributes));
                Assert.False(device.FileExists(@"\Data\none.txt"));
            }
        }

        [Fact]
        public void SendAndReceiveRoundTripReportsProgress()
        {
            using (var devices = new Devices("Unit"))
            {
                // Seed 1 makes the 300000 random bytes the same on every run.
                var payload = new byte[300000];
                new Random(1).NextBytes(payload);
                var source = Path.Combine(devices.Pc, "image.bin");
                File.WriteAllBytes(source, payload);
                var device = devices.Connect();
                var reports = new List<ProgressInfo>();
                device.ProgressHandler += p => reports.Add(p);
                // The handler is added before the native callback is set, and reports are checked
                // only after RemoveNativeProgressCallback.
                device.SetNativeProgressCallback();

                // The target folders \New\Dir do not exist yet; SendFile creates them.
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.SendFile(source, @"\New\Dir\image.bin"));
                Assert.Equal(payload, File.ReadAllBytes(devices.On("Unit", @"\New\Dir\image.bin")));
                Assert.Contains(reports, p => p.nStatus == TSFILEIO_STATUS.TSS_SENDING_FILE && p.nProgress == 100 && p.DestFile == @"\New\Dir\image.bin");

                var back = Path.Combine(devices.Pc, "back.bin");
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.ReceiveFile(@"\New\Dir\image.bin", back));
                device.RemoveNativeProgressCallback();
                Assert.Equal(payload, File.ReadAllBytes(back));
                Assert.Contains(reports, p => p.nStatus == TSFILEIO_STATUS.TSS_RECEIVING_FILE && p.nProgress == 100);
                // Every report, sending or receiving, keeps its percentage between 0 and 100.
                Assert.All(reports, p => Assert.InRange(p.nProgress, 0, 100));

                Assert.Equal(TSFILEIO_ERRORS.TSE_INVALID_FILE, device.ReceiveFile(@"\New\none.bin", back));
            }
        }

        [Fact]
        public void CopyRenameDeleteAndCreateFollowTheirRules()
        {
            using (var devices = new Devices("Unit"))
            {
                devices.Write(devices.On("Unit", @"\a.txt"), "new");
                devices.Write(devices.On("Unit", @"\b.txt"), "old");
                devices.Write(devices.On("Unit", @"\Full\x.txt"), "x");
                var device = devices.Connect();

                // CopyFile overwrites an existing target.
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.CopyFile(@"\a.txt", @"\b.txt"));
                Assert.Equal("new", File.ReadAllText(devices.On("Unit", @"\b.txt")));

                // RenameFile does not overwrite: an existing target gives TSE_FILE_ALREADY_EXISTS
                // and a.txt stays, so the next rename can succeed.
                Assert.Equal(TSFILEIO_ERRORS.TSE_FILE_ALREADY_EXISTS, device.RenameFile(@"\a.txt", @"\b.txt"));
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.RenameFile(@"\a.txt", @"\c.txt"));
                Assert.True(File.Exists(devices.On("Unit", @"\c.txt")));

                // A folder is deleted through DeleteFile too, but only once it is empty, so x.txt
                // must go first.
                Assert.Equal(TSFILEIO_ERRORS.TSE_DIRECTORY_NOT_EMPTY, device.DeleteFile(@"\Full"));
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.DeleteFile(@"\Full\x.txt"));
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.DeleteFile(@"\Full"));
                Assert.False(Directory.Exists(devices.On("Unit", @"\Full")));

                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.CreateDirectory(@"\Made"));
                // Creating a folder that already exists fails; the test accepts any code other
                // than TSE_OK.
                Assert.NotEqual(TSFILEIO_ERRORS.TSE_OK, device.CreateDirectory(@"\Made"));
                Assert.True(Directory.Exists(devices.On("Unit", @"\Made")));
            }
        }

        [Fact]
        public void CachedListingShowsNewFoldersAndSentFiles()
        {
            using (var devices = new Devices("Unit"))
            {
                devices.Write(devices.On("Unit", @"\Data\a.txt"), "a");
                var source = devices.Write(Path.Combine(devices.Pc, "sent.txt"), "sent");
                var device = devices.Connect();
                List<Win32FileInfo> list;
                // This first listing fills the cache for \Data.
                device.GetDirList(@"\Data\*.*", out list);

                // Changed behind the interface's back: the cache answers, in the device's shape.
                devices.Write(devices.On("Unit", @"\Data\behind.txt"), "b");
                // Forward slashes reach the same cached entry, and behind.txt, written straight to
                // disk, is not listed.
                device.GetDirList(@"/Data/*.*", out list);
                Assert.Equal(new[] { "a.txt" }, list.Skip(1).Select(f => f.name));

                device.CreateDirectory(@"\Data\New");
                device.SendFile(source, @"/Data/sent.txt");
                device.GetDirList(@"\Data\*.*", out list);
                // After CreateDirectory and SendFile through the interface, the listing holds New
                // and sent.txt and now also behind.txt.
                Assert.Equal(new[] { "New", "a.txt", "behind.txt", "sent.txt" }, list.Skip(1).Select(f => f.name).OrderBy(n => n, StringComparer.Ordinal));
                device.GetDirList(@"\Data\New\*.*", out list);
                // The new, empty folder lists only its own entry.
                Assert.Single(list);

                device.GetDirList(@"\Data\s*.txt", out list);
                // A narrower pattern on a folder already listed returns only the matching names.
                Assert.Equal(new[] { "sent.txt" }, list.Skip(1).Select(f => f.name));

                // A narrower listing from the device does not stand for the whole folder.
                device.ClearDirCache();
                device.GetDirList(@"\Data\*.bin", out list);
                device.GetDirList(@"\Data\*.*", out list);
                // Five entries: the folder itself plus a.txt, behind.txt, sent.txt and New, so the
                // *.bin listing did not fill the cache for *.*.
                Assert.Equal(5, list.Count);

                // A file renamed out of its folder leaves that folder's cached listing.
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.RenameFile(@"\Data\a.txt", @"\a.txt"));
                device.GetDirList(@"\Data\*.*", out list);
                Assert.DoesNotContain("a.txt", list.Select(f => f.name));
            }
        }

        [Fact]
        public void VersionsComeFromTheDeviceUpToTheComponentCount()
        {
            using (var devices = new Devices("Unit"))
            {
                // Each line is a component number and a version text; entries keep the file's
                // order, and of six lines only five are returned.
                devices.Write(devices.On("Unit", @"\.versions"), "0 16908291\n1 258\n4 ACQ 1.2\n3 MSC\n2 PWR\n0 extra\n");
                var device = devices.Connect();

                List<VERSION_INFO> versions;
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.GetVersions(out versions));
                Assert.Equal(5, versions.Count);
                Assert.Equal(enum_TSFILEIO_VERSION_COMPONENT.eTSVC_TOPPASS, versions[0].Component);
                Assert.Equal("16908291", versions[0].Version);
                Assert.Equal(enum_TSFILEIO_VERSION_COMPONENT.eTSVV_ACQ, versions[2].Component);
                // The third line becomes versions[2], so the order comes from the file and not
                // from the component numbers.
                Assert.Equal("ACQ 1.2", versions[2].Version);
            }
        }

        [Fact]
        public void FinishUpgradeIsEnabledBySendingUntilFinished()
        {
            using (var devices = new Devices("Unit"))
            {
                var source = devices.Write(Path.Combine(devices.Pc, "fw.bin"), "fw");
                var device = devices.Connect();

                // Finish upgrade is reported as supported but becomes enabled only once a file has
                // been sent.
                Assert.True(device.IsFinishUpgradeSupported());
                Assert.False(device.IsFinishUpgradeEnabled());
                device.SendFile(source, @"\fw.bin");
                Assert.True(device.IsFinishUpgradeEnabled());
                Assert.Equal(TSFILEIO_ERRORS.TSE_OK, device.FinishUpgrade());
                // FinishUpgrade disables it again, and the connection stays open afterwards.
                Assert.False(device.IsFinishUpgradeEnabled());

                bool connected;
                device.IsConnected(out connected);
                Assert.True(connected);
                // An error code has a non-empty text.
                Assert.NotEqual("", device.GetErrorText(TSFILEIO_ERRORS.TSE_DIRECTORY_NOT_EMPTY));
            }
        }
    }
}
