namespace Module.Tasks.TaskHessScreen
{
    /// <summary>
    /// Jeden testovaci bod Hessova stinitka (poloha ve stupnich, osa y nahoru).
    /// </summary>
    public class OnePoint
    {
        public string name;
        public double posX;
        public double posY;
        public int order;
        public int posMatrix;
        public int posNahodne;

        public Constants.EnumPointInfo info = Constants.EnumPointInfo.None;

        public OnePoint(string name, double posX, double posY, int order, int posMatrix)
        {
            this.name = name;
            this.posX = posX;
            this.posY = posY;
            this.order = order;
            this.posMatrix = posMatrix;
        }
    }
}
