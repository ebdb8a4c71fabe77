/*
 * Stores a URL with its host replaced by the placeholder "HOST". CreateUrlForHost puts a real host
 * name back into a copy of it.
 */
using System;

namespace Nortenia.CyvoBex.Messaging {
  [Serializable]
  public class TemplateUrl {
    private readonly string m_template;

    public TemplateUrl  (string localUrl) {
      var ub = new UriBuilder(localUrl);
      ub.Host = "HOST";
      m_template = ub.ToString();
    }

    public override string ToString() {
      return m_template;
    }

    public string CreateUrlForHost(string host) {
      // A new UriBuilder is used on each call, so the stored template never changes.
      var ub = new UriBuilder(m_template);
      ub.Host = host;
      return ub.ToString();
    }

  }
}
