// The caller's side of the example: a SQLite database of clientes and their pedidos.
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

/// <summary>
/// Maps clientes and their pedidos onto a SQLite file through Entity Framework 6. LojaConfiguration
/// registers the SQLite provider. Loja turns off EF's initializer and creates the tables itself
/// each time it opens a connection. Table names stay singular to match that schema, and deleting a
/// cliente cascades to its pedidos.
/// </summary>
public class Cliente
{
    public int Id { get; set; }
    [Required]
    public string Nome { get; set; }
    /// <summary>
    /// Not virtual, so EF never lazy-loads it: it stays null unless the query includes it.
    /// </summary>
    public List<Pedido> Pedidos { get; set; }
}

public class Pedido
{
    public int Id { get; set; }
    public int ClienteId { get; set; }
    public Cliente Cliente { get; set; }
}

public class LojaConfiguration : DbConfiguration
{
    public LojaConfiguration()
    {
        SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
        SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
        SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
    }
}

public class Loja : DbContext
{
    /// <summary>
    /// A null initializer stops EF from checking or creating the schema; Open creates the tables
    /// instead.
    /// </summary>
    static Loja() { Database.SetInitializer<Loja>(null); }

    /// <summary>
    /// Passing true gives the context ownership of the connection, so disposing the context
    /// disposes the connection.
    /// </summary>
    public Loja(string dataSource) : base(Open(dataSource), true) { }

    public DbSet<Cliente> Clientes { get; set; }
    public DbSet<Pedido> Pedidos { get; set; }

    protected override void OnModelCreating(DbModelBuilder modelBuilder)
    {
        modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
    }

    static SQLiteConnection Open(string dataSource)
    {
        // Foreign Keys=True turns on SQLite's foreign key enforcement for this connection, which
        // ON DELETE CASCADE needs in order to act.
        var connection = new SQLiteConnection("Data Source=" + dataSource + ";Foreign Keys=True");
        connection.Open();
        using (var command = connection.CreateCommand())
        {
            command.CommandText = "CREATE TABLE IF NOT EXISTS Cliente (Id INTEGER PRIMARY KEY, Nome TEXT NOT NULL);"
                + "CREATE TABLE IF NOT EXISTS Pedido (Id INTEGER PRIMARY KEY, ClienteId INTEGER NOT NULL REFERENCES Cliente ON DELETE CASCADE);";
            command.ExecuteNonQuery();
        }
        return connection;
    }
}
