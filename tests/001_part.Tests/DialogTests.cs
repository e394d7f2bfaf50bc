/*
 * Drives each dialog through Run, which returns a text listing of the dialog's controls and takes
 * typed "id=value" lines. Each test checks both directions: the listing reflects what the dialog's
 * fields held, and the typed values land at fixed byte offsets in the dialog's memory. Every test
 * allocates a block of the dialog's size and runs the dialog's constructor on it. Handlers such as
 * the radio and check setters are called directly between runs, so the next listing shows their
 * effect.
 */
using System;
using Xunit;
using static Native;

public unsafe class DialogTests
{
    [Fact]
    public void MainDialogShowsItsButtonsAndInitModeDisablesThem()
    {
        // The dialog's fields live in this raw block, so the size must cover every offset the
        // constructor writes.
        byte* dialog = Alloc(516);
        Module.ConstructMcMain((McMain*)dialog, null);
        string shown = Run(dialog);
        Assert.Contains("1004 button icon=129 enabled", shown);
        Assert.Contains("1006 button icon=133 enabled", shown);
        Assert.Contains("1005 button icon=132 enabled", shown);
        Assert.Contains("1001 button icon=130 enabled", shown);
        Assert.Contains("1023 button icon=135 enabled", shown);
        // initmode is static and shared by every test, so it is reset in finally; otherwise a
        // failed assertion would leave later dialogs with their buttons disabled.
        Module.initmode = 1;
        try
        {
            shown = Run(dialog);
        }
        finally
        {
            Module.initmode = 0;
        }
        // Button 1001 stays enabled in init mode while the other four turn disabled; the regex
        // accepts any icon number.
        Assert.Contains("1001 button icon=130 enabled", shown);
        foreach (string id in new[] { "1004", "1006", "1005", "1023" })
            Assert.Matches(id + " button icon=\\d+ disabled", shown);
    }

    [Fact]
    public void ManageTakesTypedValuesAndShowsItsRadioHandlers()
    {
        byte* p = Alloc(632);
        Module.ConstructMcManage((McManage*)p, null);
        // The listing is taken before the typed values are read back: 1065 and 1069 go to the
        // strings at +128 and +140, 1063 to the int at +112, 1064 to the OLE date at +116, and the
        // radio choices 1057 and 1059 become index 1 at +144 and +148.
        string shown = Run(p, "1065=from@example.jp\n1069=件名\n1063=1\n1064=2024-05-06 07:08:09\n1057=1\n1059=1\n");
        Assert.Contains("1079 progress enabled", shown);
        Assert.Equal("from@example.jp", Text(p + 128));
        Assert.Equal("件名", Text(p + 140));
        Assert.Equal(1, *(int*)(p + 112));
        Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), DateTime.FromOADate(*(double*)(p + 116)));
        Assert.Equal(1, *(int*)(p + 144));
        Assert.Equal(1, *(int*)(p + 148));
        // After both groups are set to index 0, the next listing shows 1056 and 1058 as the
        // checked buttons of their groups.
        Module.McManageSetFirstGroup0((McManage*)p);
        Module.McManageSetSecondGroup0((McManage*)p);
        shown = Run(p);
        Assert.Contains("1056 radio radio=1", shown);
        Assert.Contains("1057 radio radio=0", shown);
        Assert.Contains("1058 radio radio=1", shown);
        Assert.Contains("1064 datetime date=2024-05-06 07:08:09", shown);
        Assert.Contains("1069 edit text=\"件名\"", shown);
        Module.McManageSetFirstGroup1((McManage*)p);
        Module.McManageSetSecondGroup1((McManage*)p);
        Assert.Contains("1059 radio radio=1", Run(p));
        // This handler leaves the second group's index at +148 unchanged.
        Module.McManageEmptyHandler1((McManage*)p);
        Assert.Equal(1, *(int*)(p + 148));
    }

    [Fact]
    public void ManageInfoShowsAndTakesItsTexts()
    {
        byte* p = Alloc(212);
        Module.ConstructMcManageInfo((McManageInfo*)p, null);
        // The text at +208 is set before the exchange, so 1075 shows it; the exchange does not
        // overwrite it.
        Module.AssignString((ATL.CStringT*)(p + 208), Bytes("12 mails"));
        string shown = Run(p, "1073=box\n1076=3 MB\n");
        Assert.Contains("1075 edit text=\"12 mails\"", shown);
        Assert.Equal("box", Text(p + 192));
        Assert.Equal("3 MB", Text(p + 204));
        Assert.Equal("12 mails", Text(p + 208));
    }

    [Fact]
    public void ResendTakesItsAddressAndChoice()
    {
        byte* p = Alloc(124);
        Module.ConstructMcResend((McResend*)p, null);
        // The listing shows 1093 checked, from the constructed choice at +120; the typed 1094=1
        // then sets that choice to 1.
        string shown = Run(p, "1095=to@example.jp\n1094=1\n");
        Assert.Contains("1093 radio radio=1", shown);
        Assert.Equal("to@example.jp", Text(p + 112));
        Assert.Equal(1, *(int*)(p + 120));
    }

    [Fact]
    public void SearchTogglesFlipItsChecks()
    {
        byte* p = Alloc(808);
        Module.ConstructMcSearch((McSearch*)p, null);
        // Toggling before Run makes the listing show 1013 checked and 1014 unchecked.
        Module.McSearchToggleFirstCheck((McSearch*)p);
        string shown = Run(p, "1031=subject\n1016=2025-01-02\n");
        Assert.Contains("1013 check check=1", shown);
        Assert.Contains("1014 check check=0", shown);
        Assert.Contains("1021 list enabled", shown);
        Assert.Equal("subject", Text(p + 532));
        Assert.Equal(new DateTime(2025, 1, 2), DateTime.FromOADate(*(double*)(p + 716)));
        Module.McSearchToggleFirstCheck((McSearch*)p);
        Module.McSearchToggleSecondCheck((McSearch*)p);
        // A second toggle clears the first check at +536, and toggling the second check sets +540
        // to 1.
        Assert.Equal(0, *(int*)(p + 536));
        Assert.Equal(1, *(int*)(p + 540));
        Assert.Contains("1014 check check=1", Run(p));
    }

    [Fact]
    public void ServiceTakesItsTexts()
    {
        byte* p = Alloc(604);
        Module.ConstructMcService((McService*)p, null);
        string shown = Run(p, "1090=smtp.example.jp\n1091=25\n");
        Assert.Contains("1085 button enabled", shown);
        Assert.Equal("smtp.example.jp", Text(p + 196));
        Assert.Equal("25", Text(p + 280));
    }

    [Fact]
    public void SettingShowsAndTakesTheIpAddress()
    {
        byte* p = Alloc(320);
        Module.ConstructMcSetting((McSetting*)p, null);
        *(uint*)(p + 128) = 0xC0A80001u;
        string shown = Run(p, "1028=10.0.0.2\n1092=folder\n");
        Assert.Contains("1028 ipaddress address=192.168.0.1", shown);
        Assert.Equal(0x0A000002u, *(uint*)(p + 128));
        Assert.Equal("folder", Text(p + 316));
    }

    [Fact]
    public void StatusticTakesTheComboTextAndDates()
    {
        byte* p = Alloc(484);
        Module.ConstructMcStatustic((McStatustic*)p, null);
        *(double*)(p + 192) = new DateTime(2024, 1, 1).ToOADate();
        string shown = Run(p, "1048=月別\n1054=2024-12-31\n");
        Assert.Contains("1053 datetime date=2024-01-01 00:00:00", shown);
        Assert.Contains("1048 combobox text=\"\"", shown);
        Assert.Equal("月別", Text(p + 216));
        Assert.Equal(new DateTime(2024, 12, 31), DateTime.FromOADate(*(double*)(p + 204)));
        int result = 5;
        // The notify handler overwrites the result slot, turning 5 into 0.
        Module.McStatusticOnListNotify((McStatustic*)p, null, &result);
        Assert.Equal(0, result);
    }

    [Fact]
    public void MailClosetDialogAnswersWithItsIconAndAboutExchanges()
    {
        byte* p = Alloc(116);
        Module.ConstructMailClosetDlg((CMailClosetDlg*)p, null);
        // The icon returned for dragging is the same non-null handle held at +112.
        HICON__* icon = Module.MailClosetDlgOnQueryDragIcon((CMailClosetDlg*)p);
        Assert.True(icon != null && icon == *(HICON__**)(p + 112));
        // Carriage returns are removed so the expected listing does not depend on line-end style.
        Assert.Equal("dialog 102\n", Run(p).Replace("\r", ""));
        byte* about = Alloc(112);
        Module.ConstructAboutDlg((CAboutDlg*)about);
        Assert.Equal("dialog 100\n", Run(about).Replace("\r", ""));
        Module.DestroyAboutDlg((CAboutDlg*)about);
        Module.DestroyMailClosetDlg((CMailClosetDlg*)p);
    }
}
