using System;
using System.Collections.Generic;
using AutoMapper;

namespace LANBEREL.UnitOfWork.EntityFramework.Mappers
{
    /// <summary>
    /// The named AutoMapper profiles of the Entity Framework mappers. Each mapper type adds its
    /// profiles when it is first constructed; the static mapper that <see cref="EntityAutoMapper{TBusinesEntity,TStorageEntity,TObjectContext}"/>
    /// maps with is then set up anew with all the profiles added so far.
    /// </summary>
    public static class AutoMapperProfiles
    {
        private static readonly List<KeyValuePair<string, Action<IProfileExpression>>> Profiles =
            new List<KeyValuePair<string, Action<IProfileExpression>>>();

        public static void Add(string profileName, Action<IProfileExpression> configure)
        {
            lock (Profiles)
            {
                Profiles.Add(new KeyValuePair<string, Action<IProfileExpression>>(profileName, configure));

                Mapper.Reset();
                Mapper.Initialize(cfg =>
                {
                    foreach (var profile in Profiles)
                    {
                        cfg.CreateProfile(profile.Key, profile.Value);
                    }
                });
            }
        }
    }
}
