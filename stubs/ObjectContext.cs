// Stand-in for Entity Framework's ObjectContext and ObjectSet<TEntity> (System.Data.Objects), which
// cannot load a model under Mono here. It keeps only the members PEM calls and does their work through
// ADO.NET: the named connection string and its provider from DbProviderFactories, one table per entity
// type (named as the type, keyed by its ID property), every value a parameter.
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace System.Data.Objects
{
    public class ObjectContext
    {
        private readonly ConnectionStringSettings settings;
        private readonly Dictionary<object, object[]> read = new Dictionary<object, object[]>();
        private readonly List<object> added = new List<object>();
        private readonly List<object> deleted = new List<object>();

        public ObjectContext(string connectionString, string defaultContainerName)
        {
            settings = ConfigurationManager.ConnectionStrings[connectionString.Substring("name=".Length)];
        }

        public ObjectSet<TEntity> CreateObjectSet<TEntity>(string entitySetName) where TEntity : class
        {
            return new ObjectSet<TEntity>(this);
        }

        /// <summary>
        /// The set name is ignored and the row goes to a table named as the entity type. After
        /// SaveChanges the added entity is not tracked and its ID is not filled in, unlike EF,
        /// which sets store-generated keys and tracks the object as unchanged.
        /// </summary>
        public void AddObject(string entitySetName, object entity)
        {
            added.Add(entity);
        }

        /// <summary>
        /// Any object is queued, tracked or not, whereas EF throws InvalidOperationException for an
        /// object that is not in the context.
        /// </summary>
        public void DeleteObject(object entity)
        {
            deleted.Add(entity);
        }

        public int SaveChanges()
        {
            return SaveChanges(true);
        }

        public int SaveChanges(bool acceptChangesDuringSave)
        {
            var changed = read.Keys.Where(e => !deleted.Contains(e) && !read[e].SequenceEqual(Values(e))).ToList();
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var entity in added)
                {
                    var columns = Columns(entity.GetType()).Where(p => p.Name != "ID").ToList();
                    Execute(transaction, "INSERT INTO " + entity.GetType().Name + " (" + string.Join(", ", columns.Select(p => p.Name)) +
                        ") VALUES (" + string.Join(", ", columns.Select((p, i) => "@p" + i)) + ")", columns.Select(p => p.GetValue(entity)));
                }
                foreach (var entity in changed)
                {
                    var columns = Columns(entity.GetType()).Where(p => p.Name != "ID").ToList();
                    Execute(transaction, "UPDATE " + entity.GetType().Name + " SET " + string.Join(", ", columns.Select((p, i) => p.Name + " = @p" + i)) +
                        " WHERE ID = @p" + columns.Count, columns.Select(p => p.GetValue(entity)).Concat(new[] { Key(entity) }));
                }
                foreach (var entity in deleted)
                {
                    Execute(transaction, "DELETE FROM " + entity.GetType().Name + " WHERE ID = @p0", new[] { Key(entity) });
                }
                transaction.Commit();
            }
            int count = added.Count + changed.Count + deleted.Count;
            if (acceptChangesDuringSave)
            {
                deleted.ForEach(e => read.Remove(e));
                changed.ForEach(e => read[e] = Values(e));
                added.Clear();
                deleted.Clear();
            }
            return count;
        }

        internal List<TEntity> Read<TEntity>()
        {
            var entities = new List<TEntity>();
            var columns = Columns(typeof(TEntity));
            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT " + string.Join(", ", columns.Select(p => p.Name)) + " FROM " + typeof(TEntity).Name;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var entity = Activator.CreateInstance<TEntity>();
                        foreach (var column in columns)
                        {
                            var value = reader[column.Name];
                            column.SetValue(entity, value is DBNull ? null : Convert.ChangeType(value, column.PropertyType));
                        }
                        read[entity] = Values(entity);
                        entities.Add(entity);
                    }
                }
            }
            return entities;
        }

        private DbConnection Open()
        {
            var connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            return connection;
        }

        private static void Execute(DbTransaction transaction, string sql, IEnumerable<object> values)
        {
            using (var command = transaction.Connection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = sql;
                foreach (var value in values)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + command.Parameters.Count;
                    parameter.Value = value ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        private static List<PropertyInfo> Columns(Type type)
        {
            return type.GetProperties().Where(p => p.CanRead && p.CanWrite).ToList();
        }

        private static object Key(object entity)
        {
            return entity.GetType().GetProperty("ID").GetValue(entity);
        }

        private static object[] Values(object entity)
        {
            return Columns(entity.GetType()).Select(p => p.GetValue(entity)).ToArray();
        }
    }

    public class ObjectSet<TEntity> : IEnumerable<TEntity> where TEntity : class
    {
        private readonly ObjectContext context;

        internal ObjectSet(ObjectContext context)
        {
            this.context = context;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            // Each enumeration runs a new SELECT and builds new instances, so a row read twice
            // becomes two objects, whereas EF's ObjectContext returns the instance it already
            // tracks for that key.
            return context.Read<TEntity>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
