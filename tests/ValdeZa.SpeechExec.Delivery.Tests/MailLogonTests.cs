using System;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Delivery.Mapi;
using ValdeZa.SpeechExec.Delivery.PlugIns;
using Xunit;

namespace ValdeZa.SpeechExec.Delivery.Tests
{
    /// <summary>
    /// The mail plug-ins whose mail clients (Outlook through Redemption, Lotus Notes, GroupWise) are stand-ins here:
    /// connecting for a send reports the client's refused logon.
    /// </summary>
    public class MailLogonTests
    {
        [Fact]
        public void TheMapiAndNotesPlugInsReportTheRefusedLogon()
        {
            // The worklist sets up the Redemption factory at its start.
            RedemptionFactory.Initialize(false);
            var mapi = new MAPIPlugIn();
            mapi.Initialize("PlugInMAPI", "");
            var refused = Assert.Throws<COMException>(() => mapi.PrepareTransmitItems(true));
            Assert.Contains("logon", refused.Message);

            var notes = new NotesPlugIn();
            notes.Initialize("PlugInNotes", "");
            refused = Assert.Throws<COMException>(() => notes.PrepareTransmitItems(true));
            Assert.Contains("logon was refused", refused.Message);
        }
    }
}
