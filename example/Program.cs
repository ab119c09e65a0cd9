// Runs each job once on a fresh database, a cliente for each name given.
using System;
using System.Collections.Generic;
using System.IO;
using Sysalor.Utils.RepositoryEF;

// Builds a throwaway SQLite database in a temp file and inserts a cliente with one pedido for each
// argument. It then calls each repository operation once, prints what it returns and deletes the
// file.
var dataSource = Path.GetTempFileName();
// Each call gets a new Loja, so no tracked entity carries over from one step to the next.
Repository<Cliente> Clientes() => new RepositoryFactory<Cliente>().CriarRepositorio(new Loja(dataSource));

foreach (var nome in args)
    Console.WriteLine($"Insert(\"{nome}\"): {Clientes().Insert(new Cliente { Nome = nome, Pedidos = new List<Pedido> { new Pedido() } })}");
var todos = Clientes().GetAll("Pedidos");
foreach (var c in todos)
    Console.WriteLine($"GetAll(Pedidos): {c.Id} {c.Nome}, {c.Pedidos.Count} pedido(s)");
// Needs at least one argument.
var cliente = Clientes().GetById(c => c.Nome == args[0], "Pedidos");
Console.WriteLine($"GetById(Nome == {args[0]}, Pedidos): {cliente.Id} {cliente.Nome}, {cliente.Pedidos.Count} pedido(s)");
Console.WriteLine($"Query(Id > 1): {string.Join(", ", Clientes().Query(c => c.Id > 1).ConvertAll(c => c.Nome))}");
cliente.Nome += " Silva";
Console.WriteLine($"Update({cliente.Nome}): {Clientes().Update(cliente)}");
var ultimo = todos[todos.Count - 1];
Console.WriteLine($"Delete({ultimo.Id}): {Clientes().Delete(ultimo.Id)}");
// This overload, without includes, returns a task, so it is awaited.
Console.WriteLine($"GetAll(): {string.Join(", ", (await Clientes().GetAll()).ConvertAll(c => c.Nome))}");
File.Delete(dataSource);
