/*
 * Registers TApi as a transient service, built on each resolution from the builder's named factory
 * client and the given JSON context.
 */
using Microsoft.Extensions.DependencyInjection;
using Refit;
using System;
using System.Net.Http;
using System.Text.Json.Serialization;
namespace Ixvidor.Http.Refit;

public static class RefitClientBuilderExtensions
{
    public static IHttpClientBuilder AddRefitApi<TApi>(this IHttpClientBuilder builder, JsonSerializerContext jsonContext) where TApi : class
    {
        ArgumentNullException.ThrowIfNull(builder);
        ArgumentNullException.ThrowIfNull(jsonContext);
        // Creating the client through the factory by builder.Name applies the handlers and
        // settings configured on this builder.
        builder.Services.AddTransient(services =>
            RestService.ForGenerated<TApi>(services.GetRequiredService<IHttpClientFactory>().CreateClient(builder.Name), jsonContext));
        return builder;
    }
}
