/*
 * Starts the mobile service's Web API configuration and registers a database initializer that
 * rebuilds the schema when the data model changes. The initializer then fills the database with
 * linked sample data: to-do items, two user profiles, one session per user, and two location
 * points on the first session. The records are tied together by reusing generated ids.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using Microsoft.WindowsAzure.Mobile.Service;
using eyeofdroneService.DataObjects;
using eyeofdroneService.Models;
using System.Data.Entity;

namespace eyeofdroneService
{
    public static class WebApiConfig
    {
        public static void Register()
        {
            // Use this class to set configuration options for your mobile service
            ConfigOptions options = new ConfigOptions();

            // Use this class to set WebAPI configuration options
            HttpConfiguration config = ServiceConfig.Initialize(new ConfigBuilder(options));

            // Registered once at startup; Entity Framework applies the initializer the first time
            // the context is used.
            Database.SetInitializer(new eyeofdroneInitializer());
        }
    }

    /// <summary>
    /// Drops and recreates the schema when the model no longer matches the database and then calls
    /// Seed, so any rows stored before that point are lost.
    /// </summary>
    public class eyeofdroneInitializer : ClearDatabaseSchemaIfModelChanges<eyeofdroneContext>
    {
        protected override void Seed(eyeofdroneContext context)
        {
            /* TodoItem Data */
            List<TodoItem> todoItems = new List<TodoItem> 
            {
                new TodoItem
                {
                    Id = Guid.NewGuid().ToString(), Text = "First item", Complete = false
                },
                new TodoItem
                {
                    Id = Guid.NewGuid().ToString(), Text = "Second item", Complete = false
                }
            };
            foreach (TodoItem todoItem in todoItems)
            {
                context.Set<TodoItem>().Add(todoItem);
            }
			
			/* User Data */
            string firstUserId = Guid.NewGuid().ToString();
            // The user ids are kept in variables because each session below points to its user
            // through UserId.
            string secondUserId = Guid.NewGuid().ToString();
            List<UserProfile> userItems = new List<UserProfile>
            { 
                new UserProfile {
                    Id = firstUserId, MemberId = "123ASDdsad432", UserName = "JRambo", Email = "first.user@mail.example", Service = UserService.CodeProject
                },
                new UserProfile
                {
                    Id = secondUserId, MemberId = "432fasdf3r5", UserName = "asmith", Email = "second.user@mail.example", Service = UserService.Facebook
                }
            };
            foreach (UserProfile userItem in userItems)
            {
                context.Set<UserProfile>().Add(userItem);
            }
			
			/* SessionItem Data */
            string firstSessionId = Guid.NewGuid().ToString();
            // The session ids are kept so the location points can refer to them; the second
            // session starts when the first ends, five minutes after seeding, and lasts three
            // minutes.
            string secondSessionId = Guid.NewGuid().ToString();
            List<SessionItem> sessionItems = new List<SessionItem> 
            {
                new SessionItem
                {
                    // The times use DateTime.Now, so they are local server time at seeding, and
                    // each call reads the clock separately.
                    Id = firstSessionId, UserId = firstUserId, StartTime = DateTime.Now, EndTime = DateTime.Now.AddMinutes(5)
                },
                new SessionItem
                {
                    Id = secondSessionId, UserId = secondUserId, StartTime = DateTime.Now.AddMinutes(5), EndTime = DateTime.Now.AddMinutes(8)
                }
            };
            foreach (SessionItem sessionItem in sessionItems)
            {
                context.Set<SessionItem>().Add(sessionItem);
            }
			
			/* Location Data */
			List<LocationItem> locationitems = new List<LocationItem> 
            {
                new LocationItem
                {
                    // Both points belong to the first session, at five and eight seconds after
                    // seeding, so the second session has no locations.
                    Id = Guid.NewGuid().ToString(), SessionId = firstSessionId, Latitude = 38.7746470, Longitude = -77.464461, Altitude = 10, Time = DateTime.Now.AddSeconds(5)
                },
                new LocationItem
                {
                    Id = Guid.NewGuid().ToString(), SessionId = firstSessionId, Latitude = 38.7210950, Longitude = -77.640242, Altitude = 10, Time = DateTime.Now.AddSeconds(8)
                }
            };
            foreach (LocationItem locationitem in locationitems)
            {
                context.Set<LocationItem>().Add(locationitem);
            }
			
            base.Seed(context);
        }
    }
}
