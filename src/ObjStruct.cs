/*
 * Pairs an integer id with a name; ToString returns the name, so anything displaying the struct
 * through ToString shows the name.
 */
namespace SelvaZa {
    public struct ObjStruct {
        public int objid;
        public string objname;
        public override string ToString() {
            return this.objname;
        }
    }
}
