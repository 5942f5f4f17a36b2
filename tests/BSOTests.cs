/*
 * Runs each BSO job as a caller would, against one SQLite file that the static constructor
 * recreates from schema.sql. All tests share that file and may run in any order. Each test
 * therefore makes fresh Guids or Guid-based names and filters or looks up by them instead of
 * counting rows. Rows that no BSO writes are added through Store with a plain JALNORELContext.
 * Results are read back through the BSOs or through a fresh context, which sees only what was
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using JALNOREL.BOL;
using JALNOREL.BOL.Template;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using JALNOREL.Stubs;
using Xunit;

namespace JALNOREL.Tests
{
    /// <summary>
    /// Each job through its BSO, as a caller uses it, on the SQLite stand-in for SQL Server.
    /// </summary>
    public class BSOTests
    {
        /// <summary>
        /// Runs once before the class is first used, so the configuration is in place before any
        /// context in these tests is created.
        /// </summary>
        static BSOTests()
        {
            DbConfiguration.SetConfiguration(new SqliteStandIn(Path.Combine(Path.GetTempPath(), "backend-tests.db")));
        }

        /// <summary>
        /// Stores a row that no BSO of its own writes, such as a Role or a DataSource.
        /// </summary>
        private static void Store(object entity)
        {
            using (var context = new JALNORELContext())
            {
                // The non-generic Set picks the table from the runtime type, so one helper serves
                // Role, DataSource and any other entity.
                context.Set(entity.GetType()).Add(entity);
                context.SaveChanges();
            }
        }

        [Fact]
        public void ContentSummaryThroughInsertUpdateAndDelete()
        {
            var id = Guid.NewGuid();
            // Each step gets its own BSO and so its own context: marking a second Content with the
            // same key as one the context already tracks would fail.
            using (var bso = new ContentBSO())
            {
                bso.Insert(new Content { Id = id, IsLive = false });
            }
            using (var bso = new ContentBSO())
            {
                // Update marks this new object Modified, so every column is written from it rather
                // than merged with the stored row.
                bso.Update(new Content { Id = id, IsLive = true, TaskId = id });
                var summary = bso.GetContentById(id);
                Assert.True(summary.IsLive);
                Assert.Equal(id, summary.TaskId);
            }
            using (var bso = new ContentBSO())
            {
                // Delete needs only the key, since the object is just marked Deleted; afterwards
                // GetContentById returns null.
                bso.Delete(new Content { Id = id });
                Assert.Null(bso.GetContentById(id));
            }
        }

        [Fact]
        public void ModuleTreeComesByLevelThenOrder()
        {
            Guid root1 = Guid.NewGuid(), root2 = Guid.NewGuid(), child = Guid.NewGuid(), grandchild = Guid.NewGuid();
            using (var bso = new ModuleBSO())
            {
                // Modules go in child first, the reverse of the expected output, so the order
                // checked below comes from the query and not from insert order.
                bso.Insert(new Module { Id = grandchild, ParentModuleId = child, Name = "grandchild", Order = 0 });
                bso.Insert(new Module { Id = child, ParentModuleId = root2, Name = "child", Order = 0 });
                bso.Insert(new Module { Id = root2, Name = "root2", Order = 2 });
                bso.Insert(new Module { Id = root1, Name = "root1", Order = 1 });
                var mine = new[] { root1, root2, child, grandchild };
                // The file holds modules from other tests, so only these four are kept. The
                // expected order is the roots by Order (root1, root2), then child at level 1 and
                // grandchild at level 2.
                var tree = bso.GetAllModuleHierarchical().Where(m => mine.Contains(m.Id)).ToList();
                Assert.Equal(new[] { "root1", "root2", "child", "grandchild" }, tree.Select(m => m.Name));
                Assert.Equal(new[] { 0, 0, 1, 2 }, tree.Select(m => m.Level));
                Assert.Equal(child, tree[3].ParentModuleId);
            }
        }

        [Fact]
        public void RolesOfAModuleLeaveOutMissingRoles()
        {
            Guid module = Guid.NewGuid(), role = Guid.NewGuid(), assignment = Guid.NewGuid();
            Store(new Role { Id = role, Title = "Editor" });
            using (var bso = new ModuleRoleBSO())
            {
                bso.Insert(new RoleModule { Id = assignment, ModuleId = module, RoleId = role });
                // This assignment names a role that was never stored, and the list below must
                // leave it out.
                bso.Insert(new RoleModule { Id = Guid.NewGuid(), ModuleId = module, RoleId = Guid.NewGuid() });

                var roles = bso.GetRoleByModuleId(module);
                Assert.Equal("Editor", Assert.Single(roles).RoleName);
                Assert.Equal(role, bso.GetSiteModuleRoleById(assignment).RoleId);
                Assert.Null(bso.GetSiteModuleRoleById(Guid.NewGuid()));
            }
        }

        [Fact]
        public void RolesOfAUser()
        {
            Guid user = Guid.NewGuid(), role = Guid.NewGuid(), assignment = Guid.NewGuid();
            var created = new DateTime(2026, 1, 2, 3, 4, 5);
            Store(new Role { Id = role, Slug = "editor" });
            using (var bso = new UserRoleBSO())
            using (var users = new UserBSO())
            {
                users.Insert(new User { Id = user });
                bso.Insert(new UserRole { Id = assignment, RoleId = role, UserId = user, CreateDate = created });

                // Both BSOs' GetByUserId must return the same single row, with the role's Slug as
                // RoleSlug.
                foreach (var roles in new[] { bso.GetByUserId(user), users.GetByUserId(user) })
                {
                    var found = Assert.Single(roles);
                    Assert.Equal(("editor", role, assignment, user, created), (found.RoleSlug, found.RoleId, found.Id, found.UserId, found.CreateDate));
                }
                // An unknown user gives an empty list from either BSO, not null.
                Assert.Empty(bso.GetByUserId(Guid.NewGuid()));
                Assert.Empty(users.GetByUserId(Guid.NewGuid()));
            }
        }

        private static TemplateDatasView Binding(int dataId, string name, int dataSourceId, params TemplateDatasValueView[] values)
        {
            // DataId 0 makes a new binding on save, while a stored DataId updates that binding.
            return new TemplateDatasView { DataId = dataId, DataName = name, DataSourceId = dataSourceId, TemplateDatasValueList = values.ToList() };
        }

        private static List<TemplateAreaView> Areas(params string[] names)
        {
            return names.Select(name => new TemplateAreaView { AreaName = name }).ToList();
        }

        private static List<string> StoredAreas(int templateId)
        {
            using (var context = new JALNORELContext())
            {
                // A fresh context reads only what was saved, and ordering by AreaId gives the list
                // in key order.
                return context.TemplateAreas.Where(a => a.TemplateId == templateId).OrderBy(a => a.AreaId).Select(a => a.AreaName).ToList();
            }
        }

        [Fact]
        public void TemplateSavedWithAreasBindingsAndValuesThenSavedAgain()
        {
            var source = new DataSource { Title = "News", Query = "{\"Columns\":[{\"Name\":\"Title\"},{\"Name\":\"Date\"}]}" };
            // Store saves at once, so source.Id is set before the bindings use it.
            Store(source);
            // A Guid as the name lets this template be found by name alone in the shared file.
            var name = Guid.NewGuid().ToString();
            using (var bso = new TemplatesBSO())
            {
                bso.InsertUpdateTemplate(new TemplatesView { TemplateName = name }, Areas("header", "body"), new List<TemplateDatasView>
                {
                    Binding(0, "kept", source.Id, new TemplateDatasValueView { Key = "a", Value = "1" }, new TemplateDatasValueView { Key = "b", Value = "2" }),
                    Binding(0, "dropped", source.Id)
                });
            }

            int templateId;
            TemplateDatasView kept;
            using (var context = new JALNORELContext())
            {
                templateId = context.Templates.Single(t => t.TemplateName == name).TemplateID;
            }
            using (var bso = new TemplatesBSO())
            using (var datas = new TemplateDatasBSO())
            {
                Assert.Equal(name, bso.GetTemplate(templateId).TemplateName);
                Assert.Equal(new[] { "header", "body" }, StoredAreas(templateId));
                var bindings = datas.GetTemplateData(templateId);
                Assert.Equal(new[] { "kept", "dropped" }, bindings.Select(b => b.DataName));
                // kept is held for the second save, which passes its DataId and its value a back
                // in.
                kept = bindings[0];
                Assert.Equal(("News", source.Query), (kept.Title, kept.Query));
                // Output columns are the Name of each entry in the query's Columns array, in
                // order.
                Assert.Equal(new[] { "Title", "Date" }, kept.DataOutputParameters);
                Assert.Equal(new[] { "a=1", "b=2" }, kept.TemplateDatasValueList.Select(v => v.Key + "=" + v.Value));

                // Saved again under its id: renamed, areas replaced, the kept binding renamed with
                // value a replaced, b removed and c added, the dropped binding deleted and a new one added.
                var a = kept.TemplateDatasValueList.Single(v => v.Key == "a");
                a.Value = "3";
                // Passing kept.DataId and a's own ValueId targets the stored rows, and leaving a
                // binding or value out of the lists is what removes it.
                bso.InsertUpdateTemplate(new TemplatesView { TemplateId = templateId, TemplateName = "renamed" }, Areas("main"), new List<TemplateDatasView>
                {
                    Binding(kept.DataId, "kept2", source.Id, a, new TemplateDatasValueView { Key = "c", Value = "4" }),
                    Binding(0, "new", source.Id)
                });
                Assert.Equal("renamed", bso.GetTemplate(templateId).TemplateName);
                Assert.Equal(new[] { "main" }, StoredAreas(templateId));
                bindings = datas.GetTemplateData(templateId);
                Assert.Equal(new[] { "kept2", "new" }, bindings.Select(b => b.DataName));
                Assert.Equal(kept.DataId, bindings[0].DataId);
                Assert.Equal(new[] { "a=3", "c=4" }, bindings[0].TemplateDatasValueList.OrderBy(v => v.ValueId).Select(v => v.Key + "=" + v.Value));
                // GetTemplate gives null for an id that no template has.
                Assert.Null(bso.GetTemplate(-1));
            }
        }

        [Fact]
        public void TemplateSaveRollsBackWhenALaterStepFails()
        {
            var name = Guid.NewGuid().ToString();
            using (var bso = new TemplatesBSO())
            {
                // A null TemplateDatasValueList makes the save throw NullReferenceException
                // partway through.
                var broken = new List<TemplateDatasView> { new TemplateDatasView { DataName = "no values", TemplateDatasValueList = null } };
                Assert.Throws<NullReferenceException>(() => bso.InsertUpdateTemplate(new TemplatesView { TemplateName = name }, Areas("header"), broken));
            }
            using (var context = new JALNORELContext())
            {
                Assert.False(context.Templates.Any(t => t.TemplateName == name));
                // No area row anywhere in the file may point at a template that does not exist, so
                // an area left behind by the failed save would fail this check.
                Assert.False(context.TemplateAreas.Any(a => !context.Templates.Any(t => t.TemplateID == a.TemplateId)));
            }
        }

        [Fact]
        public void DataOutputWithoutColumnsIsEmpty()
        {
            using (var bso = new TemplateDatasBSO())
            {
                // An object with no Columns, or with Columns set to null, gives an empty list
                // rather than null or an exception.
                Assert.Empty(bso.DataOutput("{}"));
                Assert.Empty(bso.DataOutput("{\"Columns\":null}"));
            }
        }
    }
}
