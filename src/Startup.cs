using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The add-in's start: the host calls it on load with its service provider. It creates every
/// feature module, and calls each module's shutdown hook when the host closes.
/// </summary>
public sealed class Startup
{
    public Startup(IServiceProvider serviceProvider)
    {
        Host = new Host(serviceProvider);
        Modules = typeof(Quadruple).Assembly.GetTypes()
            .Where(type => typeof(Quadruple).IsAssignableFrom(type) && !type.IsAbstract)
            .Select(type => (Quadruple)Activator.CreateInstance(type))
            .ToList();
        Host.DTE.Events.DTEEvents.OnBeginShutdown += OnBeginShutdown;
    }

    public Host Host { get; }

    public IList<Quadruple> Modules { get; }

    private void OnBeginShutdown()
    {
        foreach (Quadruple module in Modules)
            module.Shutdown();
    }
}
