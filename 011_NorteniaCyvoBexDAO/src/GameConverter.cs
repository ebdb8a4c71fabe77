using System;
using System.Collections.Generic;
using Nortenia.Commons;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.Session.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CommonInterfaces;
using Nortenia.MessagingInterfaces;
using Nortenia.Commons.Value;
using Invitation = Nortenia.MessagingInterfaces.Invitation;
using EventDefinition = Nortenia.CyvoBex.Domain.GameRooms.EventDefinition;

namespace Nortenia.CyvoBex.DAO
{
   /// <summary>
   /// Converter of Domain classes to or from their corresponding data transfer objects (DTOs).
   /// The method names include the name of the value object of the more complete form. 
   /// So <code>ToSessionData</code> will make us of (i.e. it is synonymous with) <code>ToData</code>.
   /// And <code>FromSessionData</code> will make us of <code>FromData</code>.
   /// </summary>
   public class GameConverter : BaseDomainObjectConverter,
                                     IDomainObjectConverter<CampaignParticipantView, CampaignParticipantViewData>,
                                     IDomainObjectConverter<IGame, CampaignData>
   {      
      private readonly DomainObjectRefConverter m_domainObjectRefConverter;
      private readonly LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.DAO.GameConverter");
      private readonly ICyvoBexDAO m_dao;

      public GameConverter(IContentResolver contentResolver, ICyvoBexDAO dao) : base (contentResolver)
      {
         m_domainObjectRefConverter = new DomainObjectRefConverter(dao);
         m_dao = dao;
      }

      /// <summary>
      /// Read a Game from <code>xmlstring</code>
      /// </summary>
      /// <param name="xmlstring">The XML holding the campaign data.</param>
      /// <returns>A campaign built from <code>CampaignData</code></returns>
      public IGame ReadGame(string xmlstring)
      {
         CampaignData campaignData = XmlSerializationUtility.DeserializeFromString<CampaignData>(xmlstring);
         return FromData(campaignData);
      }

      /// <summary>
      /// Converts an XML string containing a CampaignParticipantViewData into
      /// <code>CampaignParticipantView</code>.
      /// </summary>
      public CampaignParticipantView ReadCampaignParticipantView(string xmlstring)
      {
         CampaignParticipantViewData data = XmlSerializationUtility.DeserializeFromString<CampaignParticipantViewData>(xmlstring);
         return FromData(data);         
      }

      /// <summary>
      /// Creates a CampaignParticipantView from the provider data.
      /// </summary>
      public CampaignParticipantView FromData(CampaignParticipantViewData data)
      {
         // MyInvitation is only read when the raw __MyInvitation field is set, so a view with no
         // invitation comes back with a null invitation.
         Identity<string> id = FromData(data.CampaignIdentity);
         Invitation invitation = data.__MyInvitation == null? null : FromData(data.MyInvitation);
         // MyRole holds the name that ToData writes with ToString, and RichEnum parses that same
         // name back.
         ParticipantRole role = RichEnum<ParticipantRole>.Parse(data.MyRole);
         return new CampaignParticipantView(data.Id, id, data.AmHost, invitation, role);
      }

      /// <summary>
      /// Converts a CampaignParticipantView into a CampaignParticipantViewData object
      /// </summary>
      public CampaignParticipantViewData ToData(CampaignParticipantView view)
      {
         CampaignParticipantViewData result = new CampaignParticipantViewData
         {
            Id = view.Id,
            CampaignIdentity = ToData(view.CampaignIdentity),
            AmHost = view.AmHost,
            MyInvitation = this.ToData(view.MyInvitation),
            MyRole = view.MyRole.ToString()
         };
         foreach (Identity<string> playerCharacterId in view.MyCharacters)
         {
            result.MyPlayerCharacters.Add(ToData(playerCharacterId));
         }
         return result;
      }

      /// <summary>
      /// Creates an EventDefinition from this event definition data.
      /// </summary>
      /// <param name="data"> The data to build EventDefinition from </param>
      /// <returns> an EventDefinition</returns>
      public EventDefinition FromData(EventDefinitionData data)
      {
         return new EventDefinition(FromData(data.Identity))
                {
                   Description = data.Description,
                   Organizer = FromData(data.Organizer),
                   Revision = data.Revision
                };
      }

      /// <summary>
      /// Transforms the specified EventDefinition to an EventDefinitionData.
      /// </summary>
      /// <param name="def"> The EventDefinition to be transformed. </param>
      /// <returns> A newly created EventDefinitionData </returns>
      public EventDefinitionData ToData(EventDefinition def)
      {
         return new EventDefinitionData
         {
            Identity = ToData(def.EventIdentity),
            Description = def.Description,
            Organizer = ToData(def.Organizer),
            Revision = def.Revision
         };
      }

      /// <summary>
      /// Creates a Invitation from this invitation data.
      /// </summary>
      /// <param name="data"> The data to build this invitation from. </param>
      /// <returns> A invitation </returns>
      public Invitation FromData(InvitationData data)
      {
         // Null data gives a null invitation, so an optional invitation passes through without a
         // check by the caller.
         return data == null ? null : new Invitation(data.InvitationCode, data.InvitationPassword);
      }

      /// <summary>
      /// Transforms the specified invitation to a invitationdata.
      /// </summary>
      /// <param name="inv"> The invitation to be transformed. </param>
      /// <returns> A newly created InvitationData </returns>
      public InvitationData ToData(Invitation inv)
      {
         // A null invitation becomes null data, which lets ToData(CampaignParticipantView) pass
         // MyInvitation straight through.
         return inv == null
                   ? null
                   : new InvitationData
                     {
                        InvitationCode = inv.InvitationCode,
                        InvitationPassword = inv.Password
                     };
      }

      /// <summary>
      /// Convert game data into an instance of <code>IGame</code>
      /// </summary>
      /// <param name="gameData">Source data</param>
      /// <returns>stateful game object</returns>
      public IGame FromData(CampaignData gameData)
      {
         // The game is published through ContextBroker before anything is loaded, so code that
         // runs during participant and object loading can already reach it as the current game.
         IGame game = new Game(FromData(gameData.Definition));
         ContextBroker.Current.Game = game;

         // BeginLoad and EndLoad bracket the whole load; the finally block makes sure EndLoad
         // still runs when a step throws, so the game is never left in loading state.
         game.BeginLoad();
         try
         {
            // Participants go in first, then invitations, domain objects and the shared context,
            // because AddContainedObjectsToGame needs the objects and context already loaded
            // before it looks for missing children.
            game.AddParticipants(ConvertParticipants(gameData.Participants));
            LoadInvitations(game, gameData.Invitations);
            LoadDomainObjects(game, gameData.DomainObjects);
            LoadGameContext(game, gameData.Context);
            AddContainedObjectsToGame(game);
            // The stored revision is set last, so the additions made during loading cannot leave a
            // different revision behind.
            game.Revision = gameData.Revision;
         }
         finally
         {
            game.EndLoad();
         }

         return game;
      }

      /// <summary>
      /// Converts a collection of participant data elements into a collection of participant instances.
      /// </summary>
      /// <param name="participants"> The collection of participants to be converted. </param>
      /// <returns> A collection of participant </returns>
      private static IEnumerable<Participant> ConvertParticipants(ParticipantList participants)
      {
         // This is an iterator, so each participant is converted only when AddParticipants walks
         // the sequence.
         foreach (ParticipantData participant in participants)
         {
            yield return ParticipantConverter.FromData(participant);
         }
      }

      /// <summary>
      /// Only the host adds child objects that are missing from the game; other participants leave
      /// the game as it was loaded. Children are added with false, the same flag used for ordinary
      /// objects, not the true used when an object also joins the context.
      /// </summary>
      private void AddContainedObjectsToGame(IGame campaign)
      {
         if (Participant.LocalParticipant.IsHost)
         {
            foreach (IDomainObject domainObject in campaign.DomainObjects)
            {
               foreach (IDomainObject child in domainObject.ChildObjects)
               {
                  // Contains is checked first so that a child already listed in the campaign data
                  // is not added twice.
                  if (!campaign.Contains(child))
                  {
                     m_logger.LogDebugFormat("Adding missing domain object to game after it was retrieved out of band: {0}", child);
                     campaign.AddDomainObject(child, false);
                  }
               }
            }
         }
      }

      private void LoadDomainObjects(IGame game, DomainObjectRefList domainObjects)
      {
         foreach (DomainObjectRefData data in domainObjects)
         {
            Resolve(data, game, domainObj => game.AddDomainObject(domainObj, false));
         }
      }

      /// <summary>
      /// A reference that fails to resolve is logged and skipped, so one bad or missing object does
      /// not stop the rest of the game from loading. When that happens the action is not called for
      /// it.
      /// </summary>
      private void Resolve(DomainObjectRefData objRefData, IGame game, Action<IDomainObject> action)
      {
         try
         {
            DomainObjectRef objectReference = DomainObjectRefConverter.FromData(objRefData);
            m_domainObjectRefConverter.Resolve(objectReference, game, action);
         }
         catch (Exception e)
         {
            m_logger.LogErrorFormat(e, "Error resolving campaign object reference: {0} of type {1}.",
                                    objRefData.Uri, objRefData.ObjectType);
         }
      }


      /// <summary>
      /// Convert context data into an instance of <code>IGameContext</code>
      /// </summary>
      /// <param name="contextData">Source data</param>
      /// <returns>Game context</returns>
      public IGameContext FromData(ContextData contextData)
      {
         GameContext ctx = new GameContext();
         ctx.UIThemeId = contextData.UIThemeId;
         // RulesOfEngagement is only copied when the raw field is present, so the new context
         // keeps its own default otherwise.
         if (null != contextData.__RulesOfEngagement)
         {
            ctx.RulesOfEngagement = contextData.RulesOfEngagement;
         }
         // This overload has no game to load into, so it uses its own resolver backed by the DAO.
         // References that resolve to null are skipped quietly.
         DomainObjectResolver domainObjectResolver = new DomainObjectResolver();
         domainObjectResolver.UseDAO(m_dao);
         LoadGameContext(contextData, shareableData =>
                                         {
                                             DomainObjectRef domainObjectRef = DomainObjectRefConverter.FromData(shareableData.DomainObject);
                                             DomainObjectResolver.Resolution resolution = domainObjectResolver.Resolve(domainObjectRef);
                                             if (null != resolution)
                                             {
                                                IDomainObject domainObject = resolution.DomainObject;
                                                domainObject.IsShared = true;
                                                ctx.AddDomainObject(domainObject);
                                             }
                                         });

         return ctx;
      }

      /// <summary>
      /// Unlike FromData(ContextData), RulesOfEngagement is copied here even when it is null.
      /// </summary>
      private void LoadGameContext(IGame game, ContextData data)
      {
         game.Context.UIThemeId = data.UIThemeId;
         game.Context.RulesOfEngagement = data.RulesOfEngagement;
         LoadGameContext(data, sharedObject =>
                               Resolve(sharedObject.DomainObject, game, domainObj => AddObjectToContext(domainObj, game)));
      }

      /// <summary>
      /// Each shared object runs in its own try block, so one failure is logged with its location
      /// and the rest of the context still loads.
      /// </summary>
      private void LoadGameContext(ContextData data, Action<ShareableDomainObjectData> action)
      {
         foreach (ShareableDomainObjectData sharedObject in data.SharedObjects)
         {
            try
            {
               action(sharedObject);
            }
            catch (Exception e)
            {
               m_logger.LogErrorFormat(e, "Error restoring domain object '{0}' of type {1} to context location '{2}'.  Continuing to restore other objects in context.",
                                       sharedObject.DomainObject.Uri, sharedObject.DomainObject.ObjectType,
                                       sharedObject.Metadata.Where);
            }
         }
      }

      private void AddObjectToContext(IDomainObject domainObject, IGame game)
      {
         m_logger.LogDebugFormat("Adding {0} to context: {1} ({2}).", domainObject.LogicalTypeName,
                                 domainObject.Name,
                                 domainObject.Id);
         // An object that is shared but not yet in the game is added with true, which puts it in
         // both the game and the context. An object already in the game is only marked shared and
         // added to the context, so it is never added to the game twice.
         if (!game.Contains(domainObject))
         {
            m_logger.LogDebugFormat("{0} is being added to context but absent from game.  Add to both game and context.",
                                    domainObject);
            game.AddDomainObject(domainObject, true);
         }
         else
         {
            domainObject.IsShared = true;
            game.Context.AddDomainObject(domainObject);
         }
      }


      /// <summary>
      /// Transforms the DomainObject of ContextData type
      /// </summary>
      public ContextData ToData(IGameContext obj)
      {
         ContextData c = new ContextData()
         {
            UIThemeId = obj.UIThemeId,

         };
         if (null != obj.RulesOfEngagement)
         {
            c.RulesOfEngagement = obj.RulesOfEngagement;
         }
         // Only the object references are written here. Share metadata is not set, and the error
         // log in LoadGameContext reads that Metadata when it reports a failed object.
         foreach (IDomainObject domainObject in obj.DomainObjects)
         {
            DomainObjectRef domainObjectRef = domainObject.Ref;
            DomainObjectRefData domainObjectRefData =
               DomainObjectRefConverter.ToData(domainObjectRef);

            c.SharedObjects.Add(new ShareableDomainObjectData { DomainObject = domainObjectRefData} ); 
         }

         return c;
      }

      private static void LoadParticipants(CampaignData campaign,
                                           IEnumerable<Participant> participants)
      {
         foreach (Participant participant in participants)
         {
            campaign.Participants.Add(ParticipantConverter.ToData(participant));
         }
      }

      private void LoadInvitations(IGame campaign,
                                      Invitations invitations)
      {
         foreach (InvitationData data in invitations)
         {
            campaign.AddInvitation(FromData(data));
         }
      }

      /// <summary>
      /// The invitations are written as the Session.V1 data type, not built by ToData(Invitation).
      /// </summary>
      private static void LoadInvitations(CampaignData campaign,
                                          IEnumerable<Invitation> invitations)
      {
         foreach (Invitation invitation in invitations)
         {
            campaign.Invitations.Add(new Nortenia.CyvoBex.Data.Session.V1.Invitation
                                     {
                                        InvitationCode = invitation.InvitationCode,
                                        InvitationPassword = invitation.Password
                                     });
         }
      }

      /// <summary>
      /// Convert an instance of <code>IGame</code> to game data
      /// </summary>
      /// <param name="campaign">Source game object</param>
      /// <returns>data transfer object</returns>
      public CampaignData ToData(IGame campaign)
      {
         CampaignData data = new CampaignData();
         ContextData contextData = ToData(campaign.Context);
         data.Context = contextData;
         data.Definition = ToData(campaign.EventDefinition);
         data.Revision = campaign.Revision;
         LoadParticipants(data, campaign.Participants);
         LoadInvitations(data, campaign.Invitations);
         LoadDomainObjects(data, campaign.DomainObjects);
         return data;
      }

      private static void LoadDomainObjects(CampaignData data,
                                            IEnumerable<IDomainObject> objects)
      {
         foreach (IDomainObject domainObject in objects)
         {
            DomainObjectRef domainObjectRef = domainObject.Ref;
            DomainObjectRefData d = DomainObjectRefConverter.ToData(domainObjectRef);
            data.DomainObjects.Add(d);
         }
      }

      /// <summary>
      /// Transforms the specified SessionData to a ISessionContext.
      /// </summary>
      /// <param name="data"> The data to be transformed. </param>
      /// <returns> A ISessionContext </returns>
      public ISessionContext FromData(SessionData data)
      {
         // The campaign context is rebuilt before the session, because SessionContext takes it in
         // its constructor.
         IGameContext context = FromData(data.CampaignContext);
         SessionContext sessionContext = new SessionContext(
            Guid.Parse(data.Id), 
            FromData(data.GameIdentity), 
            context)
                                         {
                                            Start = data.Start
                                         };

         foreach (ParticipantData participant in data.Participants)
         {
            Participant p = ParticipantConverter.FromData(participant);
            sessionContext.AddParticipant(p);
         }

         return sessionContext;
      }

      /// <summary>
      /// Transforms the specified SessionContext to a session data.
      /// </summary>
      /// <param name="context"> The context to be transformed. </param>
      /// <returns> A newly created SessionData. </returns>
      public SessionData ToData(ISessionContext context)
      {
         SessionData data = new SessionData()
                            {
                               Id = context.Id,
                               GameIdentity = new IdentityData()
                                              {
                                                 Id = context.EventIdentity.Id,
                                                 Name = context.EventIdentity.Name
                                              },
                               Start = context.Start
                            };

         foreach (Participant participant in context.Participants)
         {
            data.Participants.Add(ParticipantConverter.ToData(participant));
         }

         data.CampaignContext = ToData(context.GameContext);
         return data;
      }
   }
}
