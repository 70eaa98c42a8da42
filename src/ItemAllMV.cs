/// <summary>
/// Holds one row of three numbers for MV's editable grid, which shows them under the headers X(m),
/// Mu(kNm) and Vu(kN).
/// </summary>
class ItemAllMV
{
    double X;
    double D;
    double L;

    public double Xm
    {
        get { return X; }
        set { X = value; }
    }
    public double Dl
    {
        get { return D; }
        set { D = value; }
    }
    public double LL
    {
        get { return L; }
        set { L = value; }
    }

    public ItemAllMV(double Xm, double Dl, double LL)
    {
        this.Xm = Xm;
        this.Dl = Dl;
        this.LL = LL;
    }
}
