using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using Xunit;
using ZenraRo.Command;

namespace Backend.Tests
{
    /// <summary>Jobs 46-48: the setup tool (its WPF pages don't run here; their non-WPF parts do).</summary>
    public class SetupToolTests
    {
        // Job 46: saving an account set first checks the registration, which no key passes here.
        [Fact]
        public void Saving_an_account_set_is_refused_without_registration()
        {
            Assert.Equal("软件未注册！", new WindowHelper().SaveAccountSet());
        }

        // Job 46: the add page saves the edition chosen from its list (not the typed name): each is one the installer sets up.
        [Fact]
        public void Each_edition_an_account_set_is_saved_with_is_one_the_installer_sets_up()
        {
            string[] editions = WindowHelper.GetEditions();
            Assert.NotEmpty(editions);
            foreach (string edition in editions)
            {
                Assert.NotNull(WELRENIX.BasePhoneInterface.Create(edition));
                Assert.NotNull(DBUtility.PhoneInterface.BasePhoneInterface.GetPhoneInterface(edition));
            }
        }

        // Job 47: on a fresh machine (no IIS.db yet) the virtual-directory page lists nothing instead of failing.
        [Fact]
        public void The_virtual_directory_list_is_empty_on_a_fresh_machine()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IIS.db"));
            Assert.Empty(new VirtualDirectoryHelper().GetSQLiteVirtualDirectoryData("").Tables[0].Rows);
        }

        // Job 47: deleting a kept virtual directory by name answers the rows it deleted, not the failure code -400.
        [Fact]
        public void Deleting_a_virtual_directory_answers_the_rows_deleted()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IIS.db"));
            VirtualDirectoryHelper helper = new VirtualDirectoryHelper();
            helper.VAdd(new ZenraRo.Model.IISModel { VirtualName = "vd35" });
            Assert.Equal(1, helper.DeleteVirtualDirectory("vd35"));
        }

        // Job 48: the pack URIs the code names (App.xaml's StartupUri; PageAddAccountSet's Navigate after a save and on
        // Cancel) resolve to the compiled pages.
        [Fact]
        public void The_pages_the_code_opens_by_uri_are_built_there()
        {
            List<string> resources = new List<string>();
            using (ResourceReader reader = new ResourceReader(typeof(WindowHelper).Assembly.GetManifestResourceStream("ZenraRo.g.resources")))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    resources.Add((string)entry.Key);
                }
            }
            foreach (string uri in new[] { "Views/Window/MainWindow.xaml", "/Views/Panel/PageAccountAppliction.xaml" })
            {
                Assert.Contains(uri.TrimStart('/').ToLowerInvariant().Replace(".xaml", ".baml"), resources);
            }
        }
    }
}
