using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Reflection;
using DATAMODEL;
using Xunit;

namespace DalviDor.Tests
{
    public class MappingTests
    {
        [Fact]
        public void MappingLoadsAndMatchesTheEntityClasses()
        {
            // A program makes the context first, which brings in its Entity Framework configuration.
            new db_dalviDorEntities().Dispose();
            // The metadata paths the application config gives the context.
            string metadata = new EntityConnectionStringBuilder(
                ConfigurationManager.ConnectionStrings["db_dalviDorEntities"].ConnectionString).Metadata;
            Assembly model = typeof(db_dalviDorEntities).Assembly;
            // The connection string lists the metadata resources separated by '|'.
            MetadataWorkspace ws = new MetadataWorkspace(metadata.Split('|'), new[] { model });
            // Loads the CLR types into object space, so GetItem can find each class by its full
            // name.
            ws.LoadFromAssembly(model);
            // Mapping views of every entity set: the conceptual, mapping and storage parts must agree.
            List<EdmSchemaError> errors = new List<EdmSchemaError>();
            ((StorageMappingItemCollection)ws.GetItemCollection(DataSpace.CSSpace)).GenerateViews(errors);
            Assert.Empty(errors);

            List<string> wrong = new List<string>();
            // DeclaredOnly limits this to the context's own entity sets, leaving out properties
            // inherited from DbContext.
            foreach (PropertyInfo set in typeof(db_dalviDorEntities).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Each set is a DbSet<T>, and T is the entity class.
                Type clr = set.PropertyType.GetGenericArguments()[0];
                EntityType c = (EntityType)ws.GetEdmSpaceType(ws.GetItem<EntityType>(clr.FullName, DataSpace.OSpace));
                foreach (PropertyInfo p in clr.GetProperties())
                {
                    EdmMember m = c.Members.FirstOrDefault(x => x.Name == p.Name);
                    // Rule: every int property must be a key member, and no other property may be.
                    bool key = p.PropertyType == typeof(int);
                    // Reference types and Nullable<T> must map to nullable properties, and plain
                    // value types to non-nullable ones.
                    bool nullable = !p.PropertyType.IsValueType || Nullable.GetUnderlyingType(p.PropertyType) != null;
                    if (m == null || c.KeyMembers.Contains(m) != key
                        || (m is EdmProperty && ((EdmProperty)m).Nullable != nullable))
                    {
                        wrong.Add(clr.Name + "." + p.Name);
                    }
                }
                // Equal counts catch model members, navigations included, that have no class
                // property.
                if (c.Members.Count != clr.GetProperties().Length)
                {
                    wrong.Add(clr.Name);
                }
            }
            Assert.Empty(wrong);
        }
    }
}
