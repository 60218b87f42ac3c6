/*
 * Holds a prism given as a list of 2D polygon vertices plus a z range from zmin_ to zmax_. The
 * constructor stores the caller's list reference, so later changes to that list show through.
 */
using UBase = Zaltario.UBase;
namespace Zaltario.UCell {
  public struct PolygonalPrism {
    public System.Collections.Generic.List < UBase::Vector2D > polygon_;
    public double zmin_;
    public double zmax_;
    // Constructors:
    public PolygonalPrism(System.Collections.Generic.List < UBase::Vector2D > polygon_, double zmin_, double zmax_) { this.polygon_ = polygon_; this.zmin_ = zmin_; this.zmax_ = zmax_; }
  }
}
