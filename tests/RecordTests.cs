/*
 * Tests user records, names, and the attendance and management logs held per terminal. Each test
 * attaches connected terminals 1 and 2, then writes through the wrapper or the SBXPC object that
 * Attach returns. Reads of many rows follow a fixed order: a Read call loads the rows, and a
 * matching Get call is repeated until it returns false, at which point GetLastError reports
 * NoData. The Users, GeneralLogs and SuperLogs helpers wrap that loop and flatten each row into a
 * space-separated string, so whole results can be compared at once.
 */
using System.Collections.Generic;
using System.Linq;
using SBXPCLib;
using Xunit;

namespace AxSBXPCLib.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// The template holds 1 to TemplateLength, so any shift or truncation shows up as wrong
        /// values.
        /// </summary>
        private static readonly int[] Template = Enumerable.Range(1, SBXPC.TemplateLength).ToArray();

        /// <summary>
        /// Enrolls through both forms, reads the records back and the user list, modifies, disables
        /// and deletes them; a wrong template length and a missing record fail.
        /// </summary>
        [Fact]
        public void EnrollsAndManagesUsers()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                SBXPC ocx = Terminals.Attach(control);
                // The template is passed as an object for the object form of the calls.
                // shortTemplate has only 3 ints, the wrong length.
                object template = Template, read = null, shortTemplate = new int[3];
                // The buffer is TemplateLength + 4 long with the template copied from index 2, so
                // passing ref buffer[2] hands over exactly the template.
                int[] buffer = new int[SBXPC.TemplateLength + 4];
                Template.CopyTo(buffer, 2);
                int privilege = 0, password = 0;
                Assert.True(control.SetEnrollData(1, 5, 1, 0, 1, ref template, 0));
                // The buffer form reads TemplateLength ints starting at the element passed by ref,
                // here buffer[2] onward.
                Assert.True(control.SetEnrollData1(1, 6, 0, 0, ref buffer[2], 1234));
                // A 3-int template is not TemplateLength long, so enrollment is refused with
                // BadParameter.
                Assert.False(control.SetEnrollData(1, 7, 1, 0, 0, ref shortTemplate, 0));
                Assert.Equal(SBXPC.BadParameter, Terminals.LastError(control));
                // User 6, stored through the buffer form, reads back through the object form with
                // the same template and its password 1234, so both forms share one record.
                Assert.True(control.GetEnrollData(1, 6, 1, 0, ref privilege, ref read, ref password));
                Assert.Equal(Template, read);
                Assert.Equal(1234, password);
                // The buffer is refilled with zeros. Reading into buffer[1] writes TemplateLength
                // ints from index 1, giving 0, Template, then 3 zeros.
                buffer = new int[buffer.Length];
                Assert.True(control.GetEnrollData1(1, 5, 0, ref privilege, ref buffer[1], ref password));
                Assert.Equal(new[] { 0 }.Concat(Template).Concat(new int[3]), buffer);
                // User 5 gets privilege 3 and the duress mark on Enrollment (5, 0), and user 6 is
                // disabled.
                Assert.True(control.ModifyPrivilege(1, 5, 1, 0, 3) && control.EnableUser(1, 6, 1, 0, 0) && control.ModifyDuressFP(1, 5, 0, 1));
                Assert.Equal(1, ocx.Devices[1].Enrollments[(5, 0)].Duress);
                // Each row reads enroll, eMachine, backup, privilege, enable: user 5 has privilege
                // 3 and is enabled, user 6 has privilege 0 and is disabled.
                Assert.Equal(new[] { "5 1 0 3 1", "6 1 0 0 0" }, Users(control, 1));
                // Once user 6 is deleted, both reading and enabling that user fail with NoData.
                Assert.True(control.DeleteEnrollData(1, 6, 1, 0));
                Assert.False(control.GetEnrollData1(1, 6, 0, ref privilege, ref buffer[0], ref password));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
                Assert.False(control.EnableUser(1, 6, 1, 0, 1));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
                // With every enrollment emptied, ReadAllUserID itself fails with NoData because
                // there are no rows to load.
                Assert.True(control.EmptyEnrollData(1));
                Assert.False(control.ReadAllUserID(1));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
            }
        }

        /// <summary>
        /// User, company and department names through both forms, per terminal; a missing name is no data.
        /// </summary>
        [Fact]
        public void KeepsNames()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                Terminals.Attach(control);
                object ann = "Ann", acme = "Acme", read = null;
                string bob = "Bob", beta = "Beta", sales = "Sales", night = "Night", name = null;
                // Terminal 1 has no company name yet, so the read fails with NoData.
                Assert.False(control.GetCompanyName1(1, ref name));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
                // Both user names go to terminal 1, and each is read back below through the other
                // form.
                Assert.True(control.SetUserName(0, 1, 5, 1, ref ann) && control.SetUserName1(1, 6, ref bob));
                // Company names are kept per terminal: Acme on terminal 1 and Beta on terminal 2.
                Assert.True(control.SetCompanyName(1, 0, ref acme) && control.SetCompanyName1(2, 1, ref beta));
                // Department 3 on terminal 1 holds two names told apart by the third argument (0
                // and 1), and each is read back separately below.
                Assert.True(control.SetDepartName(1, 3, 0, ref sales) && control.SetDepartName(1, 3, 1, ref night));
                Assert.True(control.GetUserName1(1, 5, ref name));
                Assert.Equal("Ann", name);
                Assert.True(control.GetUserName(0, 1, 6, 1, ref read));
                Assert.Equal("Bob", read);
                // Terminal 2 has no name for user 5, so names are not shared between terminals.
                Assert.False(control.GetUserName1(2, 5, ref name));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
                Assert.True(control.GetCompanyName1(1, ref name) && control.GetCompanyName(2, ref read));
                Assert.Equal(new[] { "Acme", "Beta" }, new[] { name, read });
                Assert.True(control.GetDepartName(1, 3, 1, ref name));
                Assert.Equal("Night", name);
                Assert.True(control.GetDepartName(1, 3, 0, ref name));
                Assert.Equal("Sales", name);
                // Department 4 was never set, so the read fails with NoData.
                Assert.False(control.GetDepartName(1, 4, 0, ref name));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
            }
        }

        /// <summary>
        /// The logs that verifications record, read with and without ReadMark, all, and by position
        /// (from 1, clamped); a disabled user records nothing.
        /// </summary>
        [Fact]
        public void ReadsAttendanceLogs()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                SBXPC ocx = Terminals.Attach(control);
                int[] template = (int[])Template.Clone();
                // Users 5 and 6 are enrolled on terminal 1 from the same template.
                Assert.True(control.SetEnrollData1(1, 5, 0, 0, ref template[0], 0) && control.SetEnrollData1(1, 6, 0, 0, ref template[0], 0));
                // The clock is fixed so every log carries 2024-03-01 08:30; GeneralLogs drops the
                // seconds because the clock keeps running.
                Assert.True(control.SetDeviceTime1(1, 2024, 3, 1, 8, 30, 0));
                // Each successful Verify adds a log whose fourth field is its third argument, so
                // these logs carry modes 1, 2 and 3.
                Assert.True(ocx.Verify(1, 5, 1) && ocx.Verify(1, 6, 2) && ocx.Verify(1, 5, 3));
                Assert.True(control.EnableUser(1, 6, 0, 0, 0));
                // A disabled user, an unenrolled user and user 5 on terminal 2 all fail to verify,
                // and none of them adds a log.
                Assert.False(ocx.Verify(1, 6, 1) || ocx.Verify(1, 7, 1) || ocx.Verify(2, 5, 1));
                // With ReadMark on, ReadGeneralLogData loads only logs not yet read: first three,
                // then only the new fourth, then nothing, which fails with NoData.
                control.ReadMark = true;
                Assert.True(control.ReadGeneralLogData(1));
                Assert.Equal(new[] { "1 5 1 1 2024 3 1 8 30", "1 6 1 2 2024 3 1 8 30", "1 5 1 3 2024 3 1 8 30" }, GeneralLogs(control, false));
                Assert.True(ocx.Verify(1, 5, 4));
                Assert.True(control.ReadGeneralLogData(1));
                Assert.Equal(new[] { "1 5 1 4 2024 3 1 8 30" }, GeneralLogs(control, false));
                Assert.False(control.ReadGeneralLogData(1));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
                // With ReadMark off, the same call loads all four logs again.
                control.ReadMark = false;
                Assert.True(control.ReadGeneralLogData(1));
                Assert.Equal(4, GeneralLogs(control, false).Count);
                Assert.True(control.ReadAllGLogData(1));
                Assert.Equal(4, GeneralLogs(control, true).Count);
                // Positions count from 1, and the end 99 is clamped to the last log, so logs 2 to
                // 4 load. A start of 5 lies past the last log and fails.
                Assert.True(control.ReadGLogWithPos(1, 2, 99));
                Assert.Equal(new[] { 2, 3, 4 }, GeneralLogs(control, true).Select(log => int.Parse(log.Split(' ')[3])));
                Assert.False(control.ReadGLogWithPos(1, 5, 9));
                // After emptying, even ReadAllGLogData fails with NoData.
                Assert.True(control.EmptyGeneralLogData(1));
                Assert.False(control.ReadAllGLogData(1));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
            }
        }

        /// <summary>
        /// Super logs added to the terminal, read with ReadMark, all, and by position (clamped).
        /// </summary>
        [Fact]
        public void ReadsManagementLogs()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                SBXPC ocx = Terminals.Attach(control);
                // This is terminal 2's own list, so rows added to it are what the reads return.
                // Each row holds 13 ints in GetSuperLogData order, with manipulation at index 5.
                List<int[]> logs = ocx.Devices[2].SuperLogs;
                for (int manipulation = 1; manipulation <= 3; manipulation++)
                {
                    logs.Add(new[] { 2, 1, 2, 5, 2, manipulation, 0, 2024, 3, 1, 9, 0, manipulation });
                }
                // With ReadMark on, the first read returns the three rows and the next returns
                // only the row added after it.
                control.ReadMark = true;
                Assert.True(control.ReadSuperLogData(2));
                Assert.Equal(new[] { "2 1 2 5 2 1 0 2024 3 1 9 0 1", "2 1 2 5 2 2 0 2024 3 1 9 0 2", "2 1 2 5 2 3 0 2024 3 1 9 0 3" }, SuperLogs(control, false));
                logs.Add(new[] { 2, 1, 2, 6, 2, 4, 0, 2024, 3, 1, 9, 0, 4 });
                Assert.True(control.ReadSuperLogData(2));
                Assert.Equal(new[] { "2 1 2 6 2 4 0 2024 3 1 9 0 4" }, SuperLogs(control, false));
                // ReadAllSLogData ignores the mark and returns all four rows.
                Assert.True(control.ReadAllSLogData(2));
                Assert.Equal(4, SuperLogs(control, true).Count);
                // Start 0 is clamped to the first row, so positions 0 to 2 return the rows with
                // manipulation 1 and 2.
                Assert.True(control.ReadSLogWithPos(2, 0, 2));
                Assert.Equal(new[] { "1", "2" }, SuperLogs(control, true).Select(log => log.Split(' ')[5]));
                Assert.True(control.EmptySuperLogData(2));
                Assert.False(control.ReadAllSLogData(2) || control.ReadSuperLogData(2));
                Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
            }
        }

        /// <summary>
        /// The ReadAllUserID assert means this helper fails on a terminal with no users. The
        /// closing assert shows the loop ended because the rows ran out, with NoData, and not
        /// because of some other error.
        /// </summary>
        private static List<string> Users(AxSBXPC control, int machineNumber)
        {
            List<string> users = new List<string>();
            int enroll = 0, eMachine = 0, backup = 0, privilege = 0, enable = 0;
            Assert.True(control.ReadAllUserID(machineNumber));
            while (control.GetAllUserID(machineNumber, ref enroll, ref eMachine, ref backup, ref privilege, ref enable))
            {
                users.Add(string.Join(" ", enroll, eMachine, backup, privilege, enable));
            }
            Assert.Equal(SBXPC.NoData, Terminals.LastError(control));
            return users;
        }

        /// <summary>
        /// The loaded general logs of terminal 1, without the seconds, through GetAllGLogData or GetGeneralLogData.
        /// </summary>
        private static List<string> GeneralLogs(AxSBXPC control, bool all)
        {
            List<string> logs = new List<string>();
            int tMachineNumber = 0, enrollNumber = 0, eMachineNumber = 0, mode = 0, year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0;
            // all selects GetAllGLogData, which the tests pair with ReadAllGLogData and
            // ReadGLogWithPos, or GetGeneralLogData, which they pair with ReadGeneralLogData.
            while (all ? control.GetAllGLogData(1, ref tMachineNumber, ref enrollNumber, ref eMachineNumber, ref mode, ref year, ref month, ref day, ref hour, ref minute, ref second)
                : control.GetGeneralLogData(1, ref tMachineNumber, ref enrollNumber, ref eMachineNumber, ref mode, ref year, ref month, ref day, ref hour, ref minute, ref second))
            {
                logs.Add(string.Join(" ", tMachineNumber, enrollNumber, eMachineNumber, mode, year, month, day, hour, minute));
            }
            return logs;
        }

        /// <summary>
        /// The loaded super logs of terminal 2, through GetAllSLogData or GetSuperLogData.
        /// </summary>
        private static List<string> SuperLogs(AxSBXPC control, bool all)
        {
            List<string> logs = new List<string>();
            int tMachineNumber = 0, sEnrollNumber = 0, sMachineNumber = 0, gEnrollNumber = 0, gMachineNumber = 0, manipulation = 0, backupNumber = 0, year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0;
            // Seconds are kept here, unlike GeneralLogs, because super logs are added directly
            // with fixed values.
            while (all ? control.GetAllSLogData(2, ref tMachineNumber, ref sEnrollNumber, ref sMachineNumber, ref gEnrollNumber, ref gMachineNumber, ref manipulation, ref backupNumber, ref year, ref month, ref day, ref hour, ref minute, ref second)
                : control.GetSuperLogData(2, ref tMachineNumber, ref sEnrollNumber, ref sMachineNumber, ref gEnrollNumber, ref gMachineNumber, ref manipulation, ref backupNumber, ref year, ref month, ref day, ref hour, ref minute, ref second))
            {
                logs.Add(string.Join(" ", tMachineNumber, sEnrollNumber, sMachineNumber, gEnrollNumber, gMachineNumber, manipulation, backupNumber, year, month, day, hour, minute, second));
            }
            return logs;
        }
    }
}
