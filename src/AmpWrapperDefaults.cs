namespace AlfrescoAmpInstallerCore {
  internal static class AmpWrapperDefaults {
    internal static readonly global::AlfrescoAmpInstallerCore.AmpWrapper.AmpOptions DefaultOptions;

    static AmpWrapperDefaults() {
      // The second-to-last argument is the only option set to true by default.
      global::AlfrescoAmpInstallerCore.AmpWrapper.AmpOptions c = new global::AlfrescoAmpInstallerCore.AmpWrapper.AmpOptions(false, false, true, false, false);
      DefaultOptions = c;
    }
  }
}
