/*
 * Checks the generic repository against a real SQLite file. xUnit builds a new RepositoryTests for
 * each test and disposes it afterwards, so each test starts on its own empty database and removes
 * it at the end. Writes go through a fresh repository per call, and Saved reads back through a
 * separate Loja, so the assertions see what reached the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Sysalor.Utils.RepositoryEF;
using Xunit;

public class RepositoryTests : IDisposable
{
    /// <summary>
    /// GetTempFileName leaves an empty file, which SQLite opens as a new database; Loja then adds
    /// the tables.
    /// </summary>
    readonly string dataSource = Path.GetTempFileName();

    public void Dispose() => File.Delete(dataSource);

    Repository<Cliente> Clientes() => new RepositoryFactory<Cliente>().CriarRepositorio(new Loja(dataSource));

    /// <summary>
    /// Each cliente gets one pedido. On the fresh table SQLite numbers the clientes 1, 2, 3 in call
    /// order.
    /// </summary>
    void Add(params string[] nomes)
    {
        foreach (var nome in nomes)
            Clientes().Insert(new Cliente { Nome = nome, Pedidos = new List<Pedido> { new Pedido() } });
    }

    List<Cliente> Saved()
    {
        // Ordering by Id makes the list follow insert order.
        using (var loja = new Loja(dataSource))
            return loja.Clientes.Include("Pedidos").OrderBy(c => c.Id).ToList();
    }

    [Fact]
    public void InsertSavesAValidClienteAndRefusesOneWithNoNome()
    {
        Assert.True(Clientes().Insert(new Cliente { Nome = "Ana" }));
        Assert.False(Clientes().Insert(new Cliente()));
        Assert.Equal(new[] { "Ana" }, Saved().Select(c => c.Nome));
    }

    [Fact]
    public void GetByIdFindsTheSingleMatchWithTheIncludesAskedFor()
    {
        Add("Ana", "Bia");
        var bia = Clientes().GetById(c => c.Nome == "Bia", "Pedidos");
        Assert.Single(bia.Pedidos);
        // Without the include, Pedidos is expected to stay null.
        Assert.Null(Clientes().GetById(c => c.Nome == "Bia").Pedidos);
        Assert.Null(Clientes().GetById(c => c.Nome == "Eva"));
    }

    [Fact]
    public void UpdateSavesTheNewValue()
    {
        Add("Ana");
        var ana = Clientes().GetById(c => c.Nome == "Ana");
        ana.Nome = "Ana Silva";
        Assert.True(Clientes().Update(ana));
        Assert.Equal("Ana Silva", Saved().Single().Nome);
    }

    [Fact]
    public void DeleteRemovesTheRow()
    {
        Add("Ana", "Bia");
        // Ana holds Id 1, so deleting that Id a second time is expected to return false.
        Assert.True(Clientes().Delete(1));
        Assert.False(Clientes().Delete(1));
        Assert.Equal(new[] { "Bia" }, Saved().Select(c => c.Nome));
    }

    [Fact]
    public void GetAllLoadsEveryRowWithItsIncludes()
    {
        Add("Ana", "Bia");
        var todos = Clientes().GetAll("Pedidos");
        Assert.Equal(new[] { "Ana", "Bia" }, todos.Select(c => c.Nome));
        Assert.All(todos, c => Assert.Single(c.Pedidos));
    }

    [Fact]
    public async Task GetAllAsyncLoadsEveryRow()
    {
        Add("Ana", "Bia");
        Assert.Equal(new[] { "Ana", "Bia" }, (await Clientes().GetAll()).Select(c => c.Nome));
    }

    [Fact]
    public void QueryReturnsOnlyTheMatchesWithTheirIncludes()
    {
        Add("Ana", "Bia", "Carla");
        // With Ana at Id 1, the filter keeps Bia and Carla.
        var achados = Clientes().Query(c => c.Id > 1, "Pedidos");
        Assert.Equal(new[] { "Bia", "Carla" }, achados.Select(c => c.Nome));
        Assert.All(achados, c => Assert.Single(c.Pedidos));
    }
}
