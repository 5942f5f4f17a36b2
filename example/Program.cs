/*
 * Seeds a fresh SQLite database through the library's BSOs, then prints what the read jobs return.
 * SqliteStandIn is installed first because every context opened afterwards takes its connection
 * from it. Roles and the data source are written with a plain JALNORELContext. Each BSO then works
 * in its own using block, so it owns its context and disposes it. Guids made up front link the
 * rows: modules to roles, the user to a role, and the template binding to the data source's
 * generated Id.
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

namespace JALNOREL.Example
{
    /// <summary>
    /// A caller of the library: stores a little data through the BSOs on the SQLite stand-in,
    /// then prints what the read jobs return.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The constructor deletes example.db and rebuilds it from schema.sql, so every run
            // starts with empty tables; it must be installed before any context below is created.
            DbConfiguration.SetConfiguration(new SqliteStandIn(Path.Combine(AppContext.BaseDirectory, "example.db")));
            Guid home = Guid.NewGuid(), admin = Guid.NewGuid(), users = Guid.NewGuid();
            Guid editor = Guid.NewGuid(), manager = Guid.NewGuid(), user = Guid.NewGuid(), content = Guid.NewGuid();
            // The Columns entries, Title and Date, come back as the binding's output columns
            // printed at the end.
            var source = new DataSource { Title = "News", Query = "{\"Columns\":[{\"Name\":\"Title\"},{\"Name\":\"Date\"}]}" };

            // Roles and data sources have no BSO of their own.
            using (var context = new JALNORELContext())
            {
                context.Roles.Add(new Role { Id = editor, Title = "Editor", Slug = "editor" });
                context.Roles.Add(new Role { Id = manager, Title = "Manager", Slug = "manager" });
                context.DataSources.Add(source);
                // SaveChanges fills source.Id from the database, and the template binding below
                // needs that value, so this block must run before the template is saved.
                context.SaveChanges();
            }
            using (var bso = new ModuleBSO())
            {
                bso.Insert(new Module { Id = home, Name = "Home", Order = 1, Link = "/" });
                bso.Insert(new Module { Id = admin, Name = "Admin", Order = 2, Link = "/admin" });
                // Users sits under Admin, so the tree prints Home and Admin at level 0, ordered by
                // Order 1 then 2, and Users at level 1.
                bso.Insert(new Module { Id = users, ParentModuleId = admin, Name = "Users", Order = 1, Link = "/admin/users" });
            }
            using (var bso = new ModuleRoleBSO())
            {
                // Only Manager is tied to Admin, and Editor goes to the user instead, so the
                // module's role list reads just Manager.
                bso.Insert(new RoleModule { Id = Guid.NewGuid(), ModuleId = admin, RoleId = manager });
            }
            using (var bso = new UserBSO())
            {
                bso.Insert(new User { Id = user });
            }
            using (var bso = new UserRoleBSO())
            {
                bso.Insert(new UserRole { Id = Guid.NewGuid(), RoleId = editor, UserId = user, CreateDate = DateTime.Now });
            }
            using (var bso = new ContentBSO())
            {
                bso.Insert(new Content { Id = content, IsLive = true, TaskId = Guid.NewGuid() });
            }
            using (var bso = new TemplatesBSO())
            {
                // TemplateId stays 0 and no DataId is set, as in the tests' first save, which
                // stores a new template and new bindings.
                bso.InsertUpdateTemplate(new TemplatesView { TemplateName = "Front page" },
                    new List<TemplateAreaView> { new TemplateAreaView { AreaName = "Header" }, new TemplateAreaView { AreaName = "Body" } },
                    new List<TemplateDatasView>
                    {
                        new TemplateDatasView
                        {
                            DataName = "Latest news", DataSourceId = source.Id,
                            TemplateDatasValueList = new List<TemplateDatasValueView>
                            {
                                new TemplateDatasValueView { Key = "count", Value = "5" },
                                new TemplateDatasValueView { Key = "sort", Value = "Date" }
                            }
                        }
                    });
            }

            using (var bso = new ModuleBSO())
            {
                Console.WriteLine("Module tree:");
                foreach (var module in bso.GetAllModuleHierarchical())
                {
                    Console.WriteLine($"  level {module.Level}: {module.Name} ({module.Link})");
                }
            }
            using (var bso = new ModuleRoleBSO())
            {
                Console.WriteLine("Roles of Admin: " + string.Join(", ", bso.GetRoleByModuleId(admin).Select(r => r.RoleName)));
            }
            using (var bso = new UserRoleBSO())
            {
                Console.WriteLine("Roles of the user: " + string.Join(", ", bso.GetByUserId(user).Select(r => $"{r.RoleSlug} since {r.CreateDate:d}")));
            }
            using (var bso = new ContentBSO())
            {
                // GetContentById gives null for an unknown id; this one was inserted above, so
                // summary is not null here.
                var summary = bso.GetContentById(content);
                Console.WriteLine($"Content {summary.Id}: live {summary.IsLive}, task {summary.TaskId}");
            }
            using (var bso = new TemplatesBSO())
            using (var datas = new TemplateDatasBSO())
            {
                // The database is new, so the template saved above has the id 1.
                var template = bso.GetTemplate(1);
                Console.WriteLine($"Template {template.TemplateId}: {template.TemplateName}");
                foreach (var data in datas.GetTemplateData(template.TemplateId))
                {
                    // Title is the data source's title, so this prints the binding Latest news on
                    // News with count=5, sort=Date and columns Title, Date.
                    Console.WriteLine($"  binding {data.DataName} on {data.Title}: "
                        + string.Join(", ", data.TemplateDatasValueList.Select(v => v.Key + "=" + v.Value))
                        + "; columns " + string.Join(", ", data.DataOutputParameters));
                }
            }
        }
    }
}
