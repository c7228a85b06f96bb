/*
 * Keeps cinema projecting rooms in a MongoDB collection and treats the room Name as the key in
 * practice. Adds skip a name that is already stored, and updates replace the document with the
 * same Name. Reads return a page, the rooms matching a list of names, or one room by name.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using MongoDB.Driver;
using MongoDB.Driver.Linq;

namespace Common.Datas.CollectionFactories
{
    public class ProjectingRoomCollection : CollectionFactory<ProjectingRoom>
    {
        public ProjectingRoomCollection(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }
        public void AddProjectionRoom(ProjectingRoom room)
        {
            // Loads the whole collection into memory to check the name. A room whose name is
            // already stored is dropped without error.
            if (GetCollectionQuery().ToList().All(a => a.Name != room.Name))
            {
                Add(room);
            }
        }
        public void UpdateProjectionRoom(ProjectingRoom room)
        {
            var filter = Builders<ProjectingRoom>.Filter.Eq(s => s.Name, room.Name);
            // Blocks until the replace finishes. When no stored room has this Name, nothing is
            // written.
            Db.GetCollection<ProjectingRoom>(CollectionName).ReplaceOneAsync(filter, room).Wait();
        }
        public List<ProjectingRoom> GetRooms(int start, int offset)
        {
            var query = GetCollectionQuery();
            // An offset of -1 returns every room. Otherwise offset is a count, so start 10 with
            // offset 5 returns the 11th to 15th rooms.
            return offset == -1 ? query.ToList() : query.Skip(start).Take(offset).ToList();
        }

        public List<ProjectingRoom> GetRooms(List<string> names)
        {
            return GetCollectionQuery().Where(a => names.Contains(a.Name)).ToList();
        }
        public ProjectingRoom GetRoom(string name)
        {
            // SingleOrDefault returns null when no room matches and throws when two rooms share
            // the name.
            return GetCollectionQuery().SingleOrDefault(a => a.Name == name);
        }
    }
}
