using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    public interface ISceneContainer
    {
        public ProjectContainer Project { get; }
    }

    public class SceneContainer : ISceneContainer
    {
        public SceneContainer(ProjectContainer p_project)
        {
            Project = p_project;
        }

        public ProjectContainer Project { get; }
    }

    public class ProjectContainer
    {
        public ProjectContainer(PlayerData p_player)
        {
            Player = p_player;
        }

        public PlayerData Player { get; }
    }

    public class PlayerData
    {
        public PlayerData(GameObject p_gameObject)
        {
            GameObject = p_gameObject;
        }

        public GameObject GameObject { get; }
    }
}
