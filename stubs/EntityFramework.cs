// Stand-in for Entity Framework 6: the DbContext and DbSet the models call, over the connection string's ADO.NET provider.
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace System.Data.Entity
{
    public class DbModelBuilder
    {
    }

    public class DbContext : IDisposable
    {
        private readonly DbConnection connection;
        private readonly List<Action> saves = new List<Action>();

        /// <summary>
        /// Unlike Entity Framework 6, which opens its connection only when a query or save needs
        /// it, this stub opens it here and holds it until Dispose.
        /// </summary>
        public DbContext(string nameOrConnectionString)
        {
            var settings = ConfigurationManager.ConnectionStrings[nameOrConnectionString.Replace("name=", "")];
            connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            foreach (var property in GetType().GetProperties())
            {
                if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                {
                    property.SetValue(this, Activator.CreateInstance(property.PropertyType, connection, property.Name, saves));
                }
            }
        }

        protected virtual void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }

        /// <summary>
        /// Entity Framework 6 runs SaveChanges in a transaction and returns the count of entries
        /// written; this stub runs each set's statements in turn without one and returns nothing.
        /// </summary>
        public void SaveChanges()
        {
            foreach (var save in saves)
            {
                save();
            }
        }

        public void Dispose()
        {
            connection.Close();
        }
    }

    // A table's rows (key Id), tracked until SaveChanges.
    public class DbSet<TEntity> : EnumerableQuery<TEntity> where TEntity : class, new()
    {
        private readonly DbConnection connection;
        private readonly string table;
        private readonly List<TEntity> rows;
        private readonly PropertyInfo[] properties = typeof(TEntity).GetProperties();
        private readonly Dictionary<TEntity, object[]> loaded = new Dictionary<TEntity, object[]>();
        private readonly List<TEntity> added = new List<TEntity>();
        private readonly List<TEntity> removed = new List<TEntity>();

        /// <summary>
        /// The whole table is read once here and later queries run over these rows in memory,
        /// whereas an Entity Framework 6 DbSet sends its queries to the database.
        /// </summary>
        public DbSet(DbConnection connection, string table, List<Action> saves)
            : this(new List<TEntity>(), connection, table)
        {
            saves.Add(SaveChanges);
            using (var reader = Command("SELECT * FROM " + table, null).ExecuteReader())
            {
                while (reader.Read())
                {
                    var entity = new TEntity();
                    foreach (var property in properties)
                    {
                        if (reader[property.Name] != DBNull.Value)
                        {
                            property.SetValue(entity, Convert.ChangeType(reader[property.Name], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
                        }
                    }
                    Track(entity);
                }
            }
        }

        private DbSet(List<TEntity> rows, DbConnection connection, string table)
            : base(rows)
        {
            this.rows = rows;
            this.connection = connection;
            this.table = table;
        }

        /// <summary>
        /// Entity Framework 6 Add and Remove return the entity; here they return nothing and only
        /// queue it for SaveChanges.
        /// </summary>
        public void Add(TEntity entity)
        {
            added.Add(entity);
        }

        public void Remove(TEntity entity)
        {
            removed.Add(entity);
        }

        private void Track(TEntity entity)
        {
            if (!loaded.ContainsKey(entity))
            {
                rows.Add(entity);
            }
            loaded[entity] = properties.Select(p => p.GetValue(entity)).ToArray();
        }

        private DbCommand Command(string sql, TEntity entity)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            foreach (var property in entity == null ? new PropertyInfo[0] : properties)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@" + property.Name;
                parameter.Value = property.GetValue(entity) ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private void SaveChanges()
        {
            var columns = properties.Select(p => p.Name).Where(c => c != "Id").ToList();
            foreach (var entity in removed)
            {
                Command("DELETE FROM " + table + " WHERE Id = @Id", entity).ExecuteNonQuery();
                loaded.Remove(entity);
                rows.Remove(entity);
            }
            foreach (var entity in rows)
            {
                if (!loaded[entity].SequenceEqual(properties.Select(p => p.GetValue(entity))))
                {
                    Command("UPDATE " + table + " SET " + string.Join(", ", columns.Select(c => c + " = @" + c)) + " WHERE Id = @Id", entity).ExecuteNonQuery();
                    Track(entity);
                }
            }
            foreach (var entity in added)
            {
                Command("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (@" + string.Join(", @", columns) + ")", entity).ExecuteNonQuery();
                typeof(TEntity).GetProperty("Id").SetValue(entity, Convert.ToInt32(Command("SELECT last_insert_rowid()", null).ExecuteScalar()));
                Track(entity);
            }
            added.Clear();
            removed.Clear();
        }
    }
}

namespace System.Data.Entity.Infrastructure
{
    public class UnintentionalCodeFirstException : InvalidOperationException
    {
    }
}
