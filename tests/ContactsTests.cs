extern alias Contacts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FolkerKinzel.VCards;
using PriviZo.Framework;
using Xunit;
using ContactsProvider = Contacts::PriviZo.Plugin.ContactsProvider;
using ContactInfo = Contacts::PriviZo.Plugin.ContactInfo;
using Email = Contacts::PriviZo.Plugin.Email;
using PhoneInfo = Contacts::PriviZo.Plugin.PhoneInfo;

namespace Tests
{
    public class ContactsTests
    {
        private static ContactsProvider Provider(Host host)
        {
            return new ContactsProvider(host.Plugin("AddressBook2"));
        }

        private static List<ContactInfo> Load(Host host)
        {
            ContactsProvider provider = Provider(host);
            // The flag is set by the completion event. Wait pumps the message loop so that the
            // event can run on this thread.
            bool done = false;
            provider.LoadBasicInfoCompleted += (s, e) => done = true;
            provider.LoadBasicInfoAsync();
            Wait(() => done);
            return provider.Contacts;
        }

        private static void Wait(Func<bool> done)
        {
            // A 20 s deadline with 10 ms sleeps between pumps. The final assert fails the test
            // instead of letting it hang.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done());
        }

        private static RunWorkerCompletedEventArgs Import(Host host, string file)
        {
            ContactsProvider provider = Provider(host);
            RunWorkerCompletedEventArgs result = null;
            provider.ImportCompleted += (s, e) => result = e;
            provider.ImportAsync(null, new[] { file });
            Wait(() => result != null);
            return result;
        }

        [Fact]
        public void Load_GivesThePhonesContactsWithTheirPhonesAndEmails()
        {
            using (Host host = new Host())
            {
                List<ContactInfo> contacts = Load(host);
                // Contacts come back sorted by display name, so the indexes below are Ada=0,
                // Alan=1, Grace=2.
                Assert.Equal(new[] { "Ada Lovelace", "Alan Turing", "Grace Hopper" }, contacts.Select(c => c.ContactName.DisplayName));
                Assert.Equal("+44 20 7946 0001", contacts[0].Phones[0].Number);
                Assert.Equal("alan@example.org", contacts[1].Emails.Cast<Email>().Single().EmailAddress);
                Assert.Empty(contacts[2].Emails.Cast<Email>());
                Assert.Equal("Compiler pioneer", contacts[2].Notes[0].Data);
            }
        }

        [Fact]
        public void Export_WritesAVcfThatAnotherReaderReadsBack()
        {
            using (Host host = new Host())
            {
                ContactsProvider provider = Provider(host);
                List<ContactInfo> contacts = Load(host);
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vcf");
                RunWorkerCompletedEventArgs result = null;
                provider.ExportCompleted += (s, e) => result = e;
                provider.ExportAsync(null, contacts, file);
                Wait(() => result != null);
                // Result is the number of contacts written: all three.
                Assert.Equal(3, result.Result);

                // The file is read back with FolkerKinzel.VCards, a reader independent of the
                // writer.
                var cards = Vcf.Load(file);
                Assert.Equal(new[] { "Ada Lovelace", "Alan Turing", "Grace Hopper" }, cards.Select(c => c.DisplayNames.First().Value));
                Assert.Equal("+44 20 7946 0002", cards[1].Phones.First().Value);
                Assert.Equal("ada@example.org", cards[0].EMails.First().Value);
                Assert.Equal("Hopper", cards[2].NameViews.First().Value.Surnames.First());
            }
        }

        [Fact]
        public void Import_AddsTheCardsContactsOnceAndAnEmptyFileNothing()
        {
            using (Host host = new Host())
            {
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vcf");
                // Two cards. The 2.1 note is quoted-printable: "=\r\n" is a soft break that joins
                // the lines, and =0D=0A decodes to CRLF, giving "Nobel prize\r\ntwice".
                File.WriteAllText(file, "BEGIN:VCARD\r\nVERSION:2.1\r\nN:Curie;Marie\r\nFN:Marie Curie\r\nTEL;CELL:+33 1 0000\r\n"
                    + "NOTE;ENCODING=QUOTED-PRINTABLE:Nobel =\r\nprize=0D=0Atwice\r\nEND:VCARD\r\nBEGIN:VCARD\r\nVERSION:3.0\r\nN:Noether;Emmy;;;\r\n"
                    + "FN:Emmy Noether\r\nEMAIL;TYPE=INTERNET:emmy@example.org\r\nEND:VCARD\r\n");
                Assert.Equal(2, Import(host, file).Result);
                // Importing the same file again adds nothing, because contacts already on the
                // phone are skipped.
                Assert.Equal(0, Import(host, file).Result);

                List<ContactInfo> contacts = Load(host);
                // Three sample contacts plus Marie and Emmy.
                Assert.Equal(5, contacts.Count);
                ContactInfo marie = contacts.Single(c => c.ContactName.DisplayName == "Marie Curie");
                Assert.Equal("+33 1 0000", marie.Phones[0].Number);
                Assert.Equal("Nobel prize\r\ntwice", marie.Notes[0].Data);
                Assert.Equal("Noether", contacts.Single(c => c.ContactName.DisplayName == "Emmy Noether").ContactName.FamilyName);

                string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vcf");
                File.WriteAllText(empty, "");
                // An empty file imports zero contacts without an error.
                Assert.Equal(0, Import(host, empty).Result);
                Assert.Equal(5, Load(host).Count);
            }
        }

        private static readonly string DataTable = Path.Combine(Path.Combine(Host.PhoneFolder, "tables"), "data.txt");

        /// <summary>
        /// The phone's contact rows, each with its contact's name in place of the ids, sorted.
        /// </summary>
        private static string[] Rows()
        {
            string[] lines = File.ReadAllLines(DataTable);
            List<string> columns = lines[0].Split('\t').ToList();
            List<string[]> rows = lines.Skip(1).Select(l => l.Split('\t')).ToList();
            // Rows may end early, so missing trailing fields read as "".
            Func<string[], string, string> cell = (row, name) => columns.IndexOf(name) < row.Length ? row[columns.IndexOf(name)] : "";
            // Maps raw_contact_id to the name row's data1. ToDictionary throws if one contact has
            // two name rows, and the lookup below throws if a row's contact has none.
            Dictionary<string, string> names = rows.Where(r => cell(r, "mimetype").EndsWith("/name")).ToDictionary(r => cell(r, "raw_contact_id"), r => cell(r, "data1"));
            // Row ids are left out and the names replace raw ids, so re-inserted rows with new ids
            // compare equal. The ordinal sort makes row order irrelevant.
            return rows.Select(r => names[cell(r, "raw_contact_id")] + "|" + string.Join("|", new[] { "mimetype", "data1", "data2", "data3", "data4", "data7", "data8", "data9" }.Select(c => cell(r, c))))
                .OrderBy(r => r, StringComparer.Ordinal).ToArray();
        }

        private static void EmptyThePhone()
        {
            // Keeps only the header line, leaving a phone with no contacts.
            File.WriteAllLines(DataTable, File.ReadAllLines(DataTable).Take(1).ToArray());
        }

        [Fact]
        public void BackupRestoreAndExportImport_GiveTheSameRowsBack()
        {
            using (Host host = new Host())
            {
                string[] sample = File.ReadAllLines(DataTable);
                // Adds the columns data4, data7, data8 and data9 and one extra contact (raw id 20)
                // with two addresses, two emails and a two-line note. The "\\n" is a literal
                // backslash-n in the table. The non-ASCII text tests byte-based folding.
                File.WriteAllLines(DataTable, new[] { sample[0] + "\tdata4\tdata7\tdata8\tdata9" }.Concat(sample.Skip(1)).Concat(new[]
                {
                    "20\t20\tvnd.android.cursor.item/name\t王小明\t小明\t王",
                    "21\t20\tvnd.android.cursor.item/postal-address_v2\t1 Main St\\nSpringfield, IL 62701\t1\t\t1 Main St\tSpringfield\tIL\t62701",
                    "22\t20\tvnd.android.cursor.item/postal-address_v2\t北京市海淀区中关村大街1号\t2\t\t中关村大街1号\t北京\t北京市\t100080",
                    "23\t20\tvnd.android.cursor.item/email_v2\txiaoming@example.org\t1\t",
                    "24\t20\tvnd.android.cursor.item/email_v2\twang@example.com\t2\t",
                    "25\t20\tvnd.android.cursor.item/note\t第一行：这是一条很长的备注，用来检查折行是否按字节计算。\\n第二行\t\t",
                }).ToArray());
                string[] rows = Rows();

                IRestore module = (IRestore)host.Plugin("AddressBook2");
                // The backup goes to a fresh temp folder, so nothing from another run is read
                // back.
                RestoreItem item = new RestoreItem(new RestoreInfo("s", "m", "v", DateTime.Now, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
                Assert.True(module.Backup(item));
                EmptyThePhone();
                Assert.True(module.Restore(item));
                Assert.Equal(rows, Rows());

                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vcf");
                ContactsProvider provider = Provider(host);
                RunWorkerCompletedEventArgs result = null;
                provider.ExportCompleted += (s, e) => result = e;
                provider.ExportAsync(null, Load(host), file);
                Wait(() => result != null);
                // vCard folds at 75 octets, never inside a character.
                Assert.All(File.ReadAllText(file).Split(new[] { "\r\n" }, StringSplitOptions.None), line => Assert.True(System.Text.Encoding.UTF8.GetByteCount(line) <= 75, line));
                // Index 3 is the added contact, after the three sample ones. The table's "\\n"
                // comes out as a real newline.
                Assert.Equal("第一行：这是一条很长的备注，用来检查折行是否按字节计算。\n第二行", Vcf.Load(file)[3].Notes.First().Value);
                EmptyThePhone();
                // The phone was emptied, so no contact is skipped: 3 sample contacts plus the
                // added one make 4.
                Assert.Equal(4, Import(host, file).Result);
                Assert.Equal(rows, Rows());
            }
        }

        [Fact]
        public void Import_ReadsABase64PhotoAndANoteEndingInEquals()
        {
            using (Host host = new Host())
            {
                // A picture whose base64 ends in padding.
                string data = Enumerable.Range(1, 9).Select(width =>
                {
                    // Widths 1 to 9 are tried until a PNG's base64 ends in "=", which happens when
                    // its byte count is not a multiple of 3.
                    using (System.Drawing.Bitmap photo = new System.Drawing.Bitmap(width, 1))
                    using (MemoryStream png = new MemoryStream())
                    {
                        photo.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        return Convert.ToBase64String(png.ToArray());
                    }
                }).First(text => text.EndsWith("="));
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vcf");
                // If the trailing "=" were read as a soft line break, the TEL line would be joined
                // into the note, and the phone check below would fail.
                File.WriteAllText(file, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Franklin;Rosalind;;;\r\nFN:Rosalind Franklin\r\nNOTE:x=\r\n"
                    + "TEL;TYPE=CELL:+44 1223 000\r\nPHOTO;ENCODING=b;TYPE=PNG:" + data + "\r\nEND:VCARD\r\n");
                Assert.Equal(1, Import(host, file).Result);
                ContactInfo rosalind = Load(host).Single(c => c.ContactName.DisplayName == "Rosalind Franklin");
                Assert.Equal("x=", rosalind.Notes[0].Data);
                Assert.Equal("+44 1223 000", rosalind.Phones[0].Number);
            }
        }

        [Fact]
        public void Delete_RemovesTheContactFromThePhone()
        {
            using (Host host = new Host())
            {
                ContactsProvider provider = Provider(host);
                List<ContactInfo> contacts = Load(host);
                bool done = false;
                provider.DeleteCompleted += (s, e) => done = true;
                provider.DeleteAsync(new List<ContactInfo> { contacts[1] });
                Wait(() => done);
                Assert.Equal(new[] { "Ada Lovelace", "Grace Hopper" }, Load(host).Select(c => c.ContactName.DisplayName));
                // The contact's rows are gone from the table itself, not only from the loaded
                // list.
                Assert.DoesNotContain("alan@example.org", File.ReadAllText(Path.Combine(Path.Combine(Host.PhoneFolder, "tables"), "data.txt")));
            }
        }

        [Fact]
        public void OutlookImport_SaysThereIsNoDesktopMailProgram()
        {
            using (Host host = new Host())
            {
                ContactsProvider provider = Provider(host);
                RunWorkerCompletedEventArgs result = null;
                provider.ImportCompleted += (s, e) => result = e;
                provider.ImportFromOutLookAsync(null);
                Wait(() => result != null);
                // The failure arrives as the completion's Error and is not thrown to the caller.
                Assert.IsType<NotSupportedException>(result.Error);
            }
        }
    }
}

namespace Tests
{
    using System.Drawing;
    using System.Reflection;
    using ContactView = Contacts::PriviZo.Plugin.ContactView;
    using ContactKindView = Contacts::PriviZo.Plugin.ContactKindView;
    using TextInfoView = Contacts::PriviZo.Plugin.TextInfoView;
    using TextViewChildInfo = Contacts::PriviZo.Plugin.TextViewChildInfo;

    public class ContactCardTests
    {
        [Fact]
        public void FieldTypeDialog_KeepsTheTypeOnCancelAndTakesTheChoiceOnOk()
        {
            using (var dialog = new Contacts::PriviZo.Plugin.Controls.SelControlTypeForm())
            {
                dialog.Show();
                Host.Field<RadioButton>(dialog, "radioButton3").Checked = true;
                Host.Field<Button>(dialog, "button2").PerformClick();
                // button2 leaves the type at its initial 0 although radioButton3 is checked.
                // button1 then takes radioButton2's choice, 1.
                Assert.Equal((Contacts::PriviZo.Plugin.ControlType)0, dialog.ControlType);
                Host.Field<RadioButton>(dialog, "radioButton2").Checked = true;
                Host.Field<Button>(dialog, "button1").PerformClick();
                Assert.Equal((Contacts::PriviZo.Plugin.ControlType)1, dialog.ControlType);
            }
        }

        private static void Click(Control control, Point at)
        {
            // OnMouseClick is protected, so it is called through reflection. The point is in the
            // control's client coordinates.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }

        [Fact]
        public void Card_LaysItsKindsAndRowsOutAndRaisesTheirEvents()
        {
            using (Form form = new Form { ClientSize = new Size(360, 300) })
            {
                ContactView card = new ContactView { Dock = DockStyle.Fill };
                form.Controls.Add(card);
                ContactKindView phones = new ContactKindView("Phones");
                card.ContactKindViews.Add(phones);
                TextInfoView mobile = new TextInfoView("Mobile");
                TextViewChildInfo number = new TextViewChildInfo();
                mobile.Childs.Add(number);
                phones.InfoViews.Add(mobile);
                form.Show();
                // Layout is forced and messages pumped before any position is read.
                card.PerformLayout();
                Application.DoEvents();

                Assert.Same(card, mobile.Parent);
                Assert.True(mobile.Top > phones.Top);
                Assert.Same(mobile, number.TextBox.Parent);
                Assert.True(number.TextBox.Left >= mobile.LabelWidth);

                int added = 0, removed = 0;
                phones.AddItemEvent += (s, e) => added++;
                mobile.ItemRemoveEvent += (s, e) => removed++;
                // Near the right edge, each click hits the add or remove target. The click at
                // (5,5) lies in the label area and must raise neither event, so each count is 1.
                Click(phones, new Point(phones.Width - 10, phones.Height / 2));
                Click(mobile, new Point(mobile.Width - 5, mobile.Height / 2));
                Click(mobile, new Point(5, 5));
                Assert.Equal(1, added);
                Assert.Equal(1, removed);
            }
        }
    }
}
