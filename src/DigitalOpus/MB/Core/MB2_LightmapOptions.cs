/*
 * Four ways to treat lightmap UV2: keep current lightmapping, ignore it, copy it unchanged, or
 * generate a new layout.
 */
using UnityEngine;

namespace DigitalOpus.MB.Core {
    public enum MB2_LightmapOptions {
        preserve_current_lightmapping,
        ignore_UV2,
        copy_UV2_unchanged,
        generate_new_UV2_layout
    }
}
