namespace AlfrescoAmpInstallerCore {
  internal static class AmpWrapperDefaults {
    internal static readonly global::AlfrescoAmpInstallerCore.AmpWrapper.AmpOptions DefaultOptions;

    static AmpWrapperDefaults() {
      // The third argument, force, is the only option set to true by default.
      DefaultOptions = new global::AlfrescoAmpInstallerCore.AmpWrapper.AmpOptions(false, false, true, false, false);
    }
  }
}
