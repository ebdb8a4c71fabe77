/*
 * Records, at construction, one user's standing in a campaign. The campaign identity also supplies
 * the object's name to the base class, and every field except the character list's contents is
 * read-only afterwards.
 */
using System.Collections.Generic;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Domain.GameRooms
{
  /// <summary>
  /// A user's local record of a campaign they take part in: whether they host it, their
  /// invitation, their role and their characters.
  /// </summary>
  public class CampaignParticipantView : BaseNonRetrievableDomainObject
  {
    private readonly Identity<string> m_campaignIdentity;
    private readonly bool m_amHost;
    private readonly Invitation m_myInvitation;
    private readonly ParticipantRole m_myRole;
    private readonly List<Identity<string>> m_myCharacters = new List<Identity<string>>();

    public CampaignParticipantView( string id, Identity<string> campaignIdentity, bool amHost, Invitation myInvitation, ParticipantRole myRole )
      : base( id, null == campaignIdentity ? null : campaignIdentity.Name, CyvoBexObjectTypeEnum.CampaignParticipantView )
    {
      m_campaignIdentity = campaignIdentity;
      m_amHost = amHost;
      m_myInvitation = myInvitation;
      m_myRole = myRole;
    }

    public Identity<string> CampaignIdentity
    {
      get { return m_campaignIdentity; }
    }

    public bool AmHost
    {
      get { return m_amHost; }
    }

    public Invitation MyInvitation
    {
      get { return m_myInvitation; }
    }

    public ParticipantRole MyRole
    {
      get { return m_myRole; }
    }

    public IEnumerable<Identity<string>> MyCharacters
    {
      // Returns the list itself typed as IEnumerable, so callers see any later change to it rather
      // than a snapshot.
      get { return m_myCharacters; }
    }
  }
}
