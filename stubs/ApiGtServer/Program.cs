// Stand-in for the real back end: serves every route the library calls from an in-memory store.
ApiGtServer.Server.Build(args).Run();
