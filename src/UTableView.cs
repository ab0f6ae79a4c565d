using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary>
/// Table view.
/// </summary>
public partial class UTableView : MonoBehaviour,IClear
{

    /// <summary>
    /// 向量方向
    /// </summary>
    public enum DirectionType{
        Horizontal,
        Vertical,

    }

    /// <summary>
    /// cell 显示的起始位置
    /// </summary>
    public enum Alignment { 
        LeftTop,
        Center,
        RightBottom,

    }

    /// <summary>
    /// 行或列的个数
    /// </summary>
    public int ConstraintCount = 1;

    /// <summary>
    /// cell开始显示的位置
    /// </summary>
    public Alignment alignment = Alignment.Center;

    /// <summary>
    /// cell是否是相同的大小，如果是则使用 cellWidth、cellHeight 参数，如果不是调用委托 getCellSize
    /// </summary>
    public bool ConstantCellSize = true;

    public float cellWidth = 100, cellHeight = 100;                     // 单个宽高

    private int cachNum = 1;        // perform in/out of screen cell

    //////////刷新回调
    /// <summary>
    /// 刷新每个cell的回调
    /// </summary>
    public OnUpdateItem onUpdateItem;

    /// <summary>
    /// 获取cell的大小的回调
    /// </summary>
    public GetCellSize getCellSize;

    /// <summary>
    /// 获取cell的个数的回调
    /// </summary>
    public GetNumberOfCells getNumberOfCells;

    /// <summary>
    /// 获取cell正确位置的回调
    /// </summary>
    public GetCustomCellPosition getCustomCellPosition;

    /// <summary>
    /// The init index.
    /// </summary>
    public int initIndex;

    //////////padding
    /// <summary>
    /// The left padding.
    /// </summary>
    public float LeftPadding;

    /// <summary>
    /// The right padding.
    /// </summary>
    public float RightPadding;

    /// <summary>
    /// The top padding.
    /// </summary>
    public float TopPadding;

    /// <summary>
    /// The bottom padding.
    /// </summary>
    public float BottomPadding;

    //////////////

    /// <summary>
    /// X和Y轴方向长度变化
    /// </summary>
    private float directionDeltaSizeX;
    private float directionDeltaSizeY;

    /// <summary>
    /// 向量方向
    /// </summary>
    private DirectionType direction;

    private Transform mTrans;

    private RectTransform mRTrans;

    private ScrollRect mScroll;

    /// <summary>
    /// 起始位置
    /// </summary>
    private Vector2 startPos;

    /// <summary>
    /// 保存得到的当前cell节点
    /// </summary>
    private List<UTableCell> mChild = new List<UTableCell>();

    /// <summary>
    /// 不使用的节点集合
    /// </summary>
    private List<UTableCell> unUseList = new List<UTableCell>();

    /// <summary>
    /// 临时变量
    /// </summary>
    private List<UTableCell> tmpUnUseList = new List<UTableCell>();

    /// <summary>
    /// The conners.
    /// </summary>
    private Vector3[] conners = new Vector3[4];

    /// <summary>
    /// Gets a value indicating whether this <see cref="UTableView"/> is horizontal.
    /// </summary>
    /// <value><c>true</c> if is horizontal; otherwise, <c>false</c>.</value>
    [HideInInspector]
    public bool isHorizontal{
        get{
            return this.direction == DirectionType.Horizontal;
        }
    }

    //////////////


    void Start () {
       
    }
    
    void Update () {
       
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void clear(){
        //清理数据
        this.onUpdateItem = null;
        this.getCellSize = null;
        this.getNumberOfCells = null;
        this.getCustomCellPosition = null;

    }

    #region private method

    /// <summary>
    /// 初始化
    /// </summary>
    private void init(){
        this.mTrans = this.transform;
        this.mRTrans = this.transform.GetComponent<RectTransform>();
        this.mScroll = MyExtensions.GetComponentInParent<ScrollRect>(this.transform, true, null);
        if(this.mScroll.horizontal){
            this.direction = DirectionType.Horizontal;
        }else{
            this.direction = DirectionType.Vertical;
        }

        // 按照ScrollRect计算常量大小和行列数目
        RectTransform scroll = this.mScroll.transform.gameObject.GetComponent<RectTransform>();
        Vector2 v2ScrollSize = scroll.rect.size;

        this.directionDeltaSizeX = 0f;
        this.directionDeltaSizeY = 0f;
        if(this.ConstantCellSize){
            if(this.ConstraintCount <= 0){
                if(this.direction == DirectionType.Horizontal){
                    this.ConstraintCount = Mathf.Max(1, (int)((v2ScrollSize.y - this.TopPadding - this.BottomPadding)/this.cellHeight));
                    this.directionDeltaSizeY = (v2ScrollSize.y - this.TopPadding - this.BottomPadding) - (this.ConstraintCount * this.cellHeight);
                    this.directionDeltaSizeX = 0f;
                }else{
                    this.ConstraintCount = Mathf.Max(1, (int)((v2ScrollSize.x- this.LeftPadding - this.RightPadding)/this.cellWidth));
                    this.directionDeltaSizeX = (v2ScrollSize.x - this.LeftPadding - this.RightPadding) - (this.ConstraintCount * this.cellWidth);
                    this.directionDeltaSizeY = 0f;
                }

            }
        }else{
            if(this.ConstraintCount <= 0){
                this.ConstraintCount = 1;
            }
        }

        this.resetConnner();
        this.setAnchorPivot(mRTrans);

        mChild.Clear();

        int count = this.mTrans.childCount;
        for (int i = 0; i < count; i++) {
            var go = this.mTrans.GetChild(i).gameObject;
            if (go.activeSelf) {
                var sr = getTableCell(go);
                mChild.Add(sr);
            }
        }

        this.mScroll.onValueChanged.AddListener((Vector2 a) => {
            WrapContent();
        });
        startPos = mRTrans.anchoredPosition;
    }

    /// <summary>
    /// 获得scrollRect的四个角的绝对位置
    /// </summary>
    public void resetConnner(){
        RectTransform rect = this.mScroll.transform.gameObject.GetComponent<RectTransform>();

        Vector2 size = rect.rect.size; 
       
        // 计算出四个角相对 pivot 的位置
        conners[0] = new Vector3(size.x * (0 - rect.pivot.x), size.y * (1 - rect.pivot.y), 0);
        conners[1] = new Vector3(size.x * (1 - rect.pivot.x), size.y * (1 - rect.pivot.y), 0);
        conners[2] = new Vector3(size.x * (0 - rect.pivot.x), size.y * (0 - rect.pivot.y), 0);
        conners[3] = new Vector3(size.x * (1 - rect.pivot.x), size.y * (0 - rect.pivot.y), 0);
        for (int i = 0; i < 4; ++i){
            //计算绝对布局
            Vector3 v = mScroll.transform.TransformPoint(conners[i]);
            conners[i].x = v.x;
            conners[i].y = v.y;
        }
    }

    private int flushFrame;
    private int flushIndex;
    public void ReloadData(int startIndex = 0){
        int frameCount = UnityEngine.Time.frameCount;
        if (startIndex == -1) {
            if (frameCount == flushFrame) {
                return;
            } else {
                flushFrame = frameCount;
                FlushList();
            }
        } else {
            if (frameCount == flushFrame && flushIndex == startIndex) {
                return;
            } else {
                flushFrame = frameCount;
                flushIndex = startIndex;
                initIndex = startIndex;
                FlushList(startIndex);
            }
        }
    }

    private void FlushList(int startIndex){
        if(!isSetDelegate()){
            return;
        } 

        if(this.mTrans == null){
            this.init();
        }
        if(startIndex % this.ConstraintCount != 0){
            startIndex -= startIndex % this.ConstraintCount;
        }

        if(this.mRTrans != null){
            Vector2 startPos = getStartPos(startIndex);
            this.mRTrans.anchoredPosition = startPos;
            this.ResetChildPosition(startPos, startIndex);
        }
    }

   
    private void FlushList(){
        if(!isSetDelegate()){
            return;
        }
        if(this.mTrans == null){
            this.init();
        }
        for(int i = mChild.Count - 1;i >= 0;i--){
            var cell = mChild[i];
            
            mChild.RemoveAt(i);
            addToTmpUnuse(cell);
        }
        WrapContent();
        this.UpdateRectsize();
    }

    /// <summary>
    /// 根据startPos和startIndex重置子节点位置
    /// </summary>
    /// <param name="startPos">Start position.</param>
    /// <param name="startIndex">Start index.</param>
    private void ResetChildPosition(Vector2 startPos,int startIndex){
        int all = 0;
        if((this.getNumberOfCells != null)){
            all = this.getNumberOfCells();

             //  将超出数量cell移除
            while(startIndex + mChild.Count > all){
                var cell = mChild[mChild.Count - 1];
                mChild.RemoveAt(mChild.Count - 1);
                addToUnuse(cell);
            }
        }

        int perRowCol = 1,newPrerRowCol = 1;

        Vector2 rowcolStartPos = this.direction == DirectionType.Horizontal ? new Vector2(-startPos.x + this.LeftPadding, startPos.y - this.TopPadding) : new Vector2(startPos.x + this.LeftPadding, - startPos.y - this.TopPadding);

        int cellNum = mChild.Count;

        if(this.direction == DirectionType.Vertical){
            perRowCol = this.ConstraintCount;
            newPrerRowCol = (int)Mathf.Ceil((float)cellNum / (float)perRowCol) ;
        }else if(this.direction == DirectionType.Horizontal){
            newPrerRowCol = this.ConstraintCount;
            perRowCol = (int)Mathf.Ceil((float)cellNum / (float)newPrerRowCol);
        }

        float deltaX = this.directionDeltaSizeX / 2, deltaY = - this.directionDeltaSizeY / 2;
        float maxWidth = 0,maxHeight =0;
        Vector2 maxStartPos = new Vector2();
        for(int i = 0;i < cellNum;i++){
            var cell = mChild[i];
            var rectTrans = cell.rectTrans;
            if(rectTrans == null){
                continue;
            }
            // 设置锚点和位置
            int realIndex = startIndex + i;
            int rowcol = 0;
            int otherRowCol = 0;
            //方向设置

            //根据方向计算不同得二维row和col
            if(this.direction == DirectionType.Horizontal){
                rowcol = realIndex / newPrerRowCol;
                otherRowCol = realIndex % newPrerRowCol;
                if(otherRowCol == 0){
                    rowcolStartPos.x += maxWidth;
                    deltaX = this.directionDeltaSizeX / 2;
                    deltaY = - this.directionDeltaSizeY / 2;
                    this.getRowColData(rowcol, all, out maxWidth, out maxHeight);
                    maxStartPos = new Vector2( rowcolStartPos.x , rowcolStartPos.y);
                }
            }else if(this.direction == DirectionType.Vertical){
                rowcol = realIndex % perRowCol;
                otherRowCol = realIndex / perRowCol;
                if(rowcol == 0){
                    rowcolStartPos.y -= maxHeight;
                    deltaX = this.directionDeltaSizeX / 2;
                    deltaY = - this.directionDeltaSizeY / 2;
                    this.getRowColData(otherRowCol, all, out maxWidth, out maxHeight);
                    maxStartPos = new Vector2( rowcolStartPos.x , rowcolStartPos.y);
                }
            }

            Vector2 cellsize = this.getRealCellSize(realIndex);
            Vector2 customPos = this.getCustomePos(cellsize, realIndex);

            if(this.direction == DirectionType.Horizontal){
                if(alignment == Alignment.Center){
                    rectTrans.anchoredPosition = new Vector2(rowcolStartPos.x + deltaX + customPos.x - cellsize.x / 2 + maxWidth / 2,rowcolStartPos.y + deltaY + customPos.y);
                }else if(alignment == Alignment.LeftTop){
                    rectTrans.anchoredPosition = new Vector2(rowcolStartPos.x + deltaX + customPos.x,rowcolStartPos.y + deltaY + customPos.y);
                }else if(alignment == Alignment.RightBottom ){
                    rectTrans.anchoredPosition = new Vector2(rowcolStartPos.x + deltaX + customPos.x - cellsize.x + maxWidth,rowcolStartPos.y + deltaY + customPos.y);
                }
                
            }else if(this.direction == DirectionType.Vertical){
                 if(alignment == Alignment.Center){
                    rectTrans.anchoredPosition = new Vector2(rowcolStartPos.x + deltaX + customPos.x,rowcolStartPos.y + deltaY + customPos.y + cellsize.y / 2 - maxHeight / 2 );
                }else if(alignment == Alignment.LeftTop){
                    rectTrans.anchoredPosition = new Vector2(rowcolStartPos.x + deltaX + customPos.x,rowcolStartPos.y + deltaY + customPos.y);
                }else if(alignment == Alignment.RightBottom ){
                    rectTrans.anchoredPosition = new Vector2(rowcolStartPos.x + deltaX + customPos.x,rowcolStartPos.y + deltaY + customPos.y + cellsize.y - maxHeight);
                }
            }
            cell.startPos = maxStartPos;
            cell.maxWidth = maxWidth;
            cell.maxHeight = maxHeight;
            cell.index = realIndex;
            cell.row = rowcol;
            cell.col = otherRowCol;
            cell.rowCol = this.direction == DirectionType.Horizontal ? rowcol : otherRowCol;

            if(this.direction == DirectionType.Horizontal){
                deltaY -= cellsize.y;
            }else{
                deltaX += cellsize.x;
            }

            if(this.onUpdateItem != null){
                this.onUpdateItem(((Component)cell).gameObject, realIndex, cellsize);
            }
            ((Component)cell).gameObject.SetActive(true);
        }
        //计算容器大小
        UpdateRectsize();
        WrapContent();
    }

    private void getRowColData(int rowcol, int maxCount, out float width, out float height){
        width = 0;
        height = 0;
        int lefIndex = rowcol * this.ConstraintCount;

        int rightIndex = (rowcol + 1) * this.ConstraintCount - 1;
        if(rightIndex > maxCount - 1){
            rightIndex = maxCount - 1;
        }
        for(int i = lefIndex ; i <= rightIndex ; i++){
            Vector2 cellsize = this.getRealCellSize(i);
            if(this.direction == DirectionType.Horizontal){
                if(width < cellsize.x){
                    width = cellsize.x;
                }
                height += cellsize.y;
            }else if(this.direction == DirectionType.Vertical){
                if(height < cellsize.y){
                    height = cellsize.y;
                }
                width += cellsize.x;
            }
        }
    }

     /// <summary>
    /// Sets the anchor pivot.
    /// </summary>
    /// <param name="rect">Rect.</param>
	private void setAnchorPivot(RectTransform rect)
    {
        rect.anchorMax = Vector2.up;
        rect.anchorMin = Vector2.up;
        rect.pivot = Vector2.up;
        rect.anchoredPosition = Vector2.zero;
    }


     /// <summary>
    /// Gets the table cell.
    /// </summary>
    /// <returns>The table cell.</returns>
    /// <param name="obj">Object.</param>
	private UTableCell getTableCell(GameObject obj){
        var cell = obj.GetComponent<UTableCell>();
        if(cell == null){
            cell = obj.AddComponent<UTableCell>();
        }
        var rect = obj.GetComponent<RectTransform>();
        if(rect != null){
            setAnchorPivot(rect);
        }
        cell.rectTrans = rect;

        return cell;
    }

    /// <summary>
    /// Gets the start position.
    /// </summary>
    /// <returns>The start position.</returns>
    /// <param name="intPos">Position.</param>
	private Vector2 getStartPos(int intPos){
        if(this.ConstantCellSize){
            if(this.direction == DirectionType.Horizontal){
                int horzAll = intPos / this.ConstraintCount;
                return new Vector2(this.startPos.x - this.cellWidth * horzAll, this.startPos.y);
            }else{ 
                int vertAll = intPos / this.ConstraintCount; 
                return new Vector2(this.startPos.x,this.startPos.y + this.cellHeight * vertAll);
            }
        }else{
            float w=0, h=0;
            this.getWithAndHeigh(0,intPos,out w, out h);

            if(this.direction == DirectionType.Horizontal){
                return new Vector2(this.startPos.x - w, this.startPos.y);
            }else{
                return new Vector2(this.startPos.x,this.startPos.y + w);
            } 
        }
       
        
    }

    /// <summary>
    /// Gets the size of the real cell.
    /// </summary>
    /// <returns>The real cell size.</returns>
    /// <param name="realIndex">Real index.</param>
	private Vector2 getRealCellSize(int realIndex){
        if(this.ConstantCellSize){
            
            return new Vector2(this.cellWidth,this.cellHeight);
        }else{
            if(this.getCellSize != null){
                return this.getCellSize(realIndex);
            }
        }
        return new Vector2(100,100);
    }

    /// <summary>
    /// Gets the custome position.
    /// </summary>
    /// <returns>The custome position.</returns>
    /// <param name="cellSize">Cell size.</param>
    /// <param name="realIndex">Real index.</param>
	private Vector2 getCustomePos(Vector2 cellSize,int realIndex){
        Vector2 pos = Vector2.zero;
        if(this.getCustomCellPosition != null){
            pos = (Vector2)this.getCustomCellPosition(realIndex,cellSize);
        }
        return pos;
    }

    /// <summary>
    /// Gets the with and heigh.
    /// </summary>
    /// <param name="from">From.</param>
    /// <param name="end">End.</param>
    /// <param name="l">The left component.</param>
    /// <param name="m">M.</param>
	private void getWithAndHeigh(int from, int end, out float l, out float m){ 
        l = 0;
        m = 0;
        float v = 0, h = 0;

        if(this.getCellSize != null){

            for(int i = from;i < end;i++){
                Vector2 cellSize = this.getCellSize(i);

                if(this.direction == DirectionType.Horizontal){
                    if(i % this.ConstraintCount == 0){
                        l += v;
                        v = 0;
                        if(m < h){
                            m = h;
                        }
                        h = 0;
                    }

                    if(v < cellSize.x){
                        v = cellSize.x;
                    }
                    h += cellSize.y;
                }else{
                    if(i % this.ConstraintCount == 0){
                        l += v;
                        v = 0;
                        if(m < h){
                            m = h;
                        }
                        h = 0;
                    }

                    if(v < cellSize.y){
                        v = cellSize.y;
                    }
                    h += cellSize.x;
                }
            }
        }

        l += v;
        if(m < h){
            m = h;
        }
    }

    /// <summary>
    /// Gets the index from position.
    /// </summary>
    /// <returns>The index from position.</returns>
    /// <param name="pos">Position.</param>
    /// <param name="rowColIndex">排序Index</param>
    /// <param name="l">The left component.</param>
	private void getIndexFromPos(Vector3 pos, out int rowColIndex, out float l){
        int rowCount = 0;
        if(this.getNumberOfCells != null){
            rowCount = this.getNumberOfCells();
        }
        rowColIndex = 0;
        l = 0;
        float w = 0;

        if(this.getCellSize != null){
            rowColIndex = -1;
            for(int i = 0;i < rowCount;i++){
                Vector2 cellSize = this.getCellSize(i);

                if(this.direction == DirectionType.Horizontal){
                    if(i % this.ConstraintCount == 0){
                        if(pos.x <= l + w + startPos.x){
                            break;
                        }
                        l += w;
                        w = 0;
                        rowColIndex += 1;
                    }

                    if(w < cellSize.x){
                        w = cellSize.x;
                    }
                }else{
                    if(i % this.ConstraintCount == 0){
                        if(pos.y >= -(l + w) + startPos.y){
                            break;
                        }
                        l += w;
                        w = 0;
                        rowColIndex += 1;
                    }

                    if(w < cellSize.y){
                        w = cellSize.y;
                    }
                }
            }
        } 

        if(rowColIndex < 0){
            rowColIndex = 0;
        }
    }

   
    private Vector2 getTotalSize(int num){
        if(this.ConstantCellSize){
            int perRowCol = 1,otherRowCol = 1;
            if(this.direction == DirectionType.Vertical){
                perRowCol = this.ConstraintCount;
                otherRowCol = (int)Mathf.Ceil((float)num / (float)perRowCol) ;
                
                return new Vector2(this.cellWidth * perRowCol + this.LeftPadding + this.RightPadding,this.cellHeight *otherRowCol + this.TopPadding + this.BottomPadding);
            }else {
                otherRowCol = this.ConstraintCount;
                perRowCol = (int)Mathf.Ceil((float)num / (float)otherRowCol);
                 return new Vector2(this.cellWidth * perRowCol + this.LeftPadding + this.RightPadding,this.cellHeight * otherRowCol + this.TopPadding + this.BottomPadding);
                
            }
        }else {
            float l = 0, m =0;
            this.getWithAndHeigh(0,num,out l,out m);
            if(this.direction == DirectionType.Vertical){
                return new Vector2(m+ this.LeftPadding + this.RightPadding,l+ this.TopPadding + this.BottomPadding);
            }else{
                return new Vector2(l+ this.LeftPadding + this.RightPadding,m+ this.TopPadding + this.BottomPadding);
            }
        }

    }

    /// <summary>
    /// CEll 循环使用
    /// </summary>
    private void WrapContent()
    {
        if (!isSetDelegate())
        {
            return;
        }

        Vector3[] localConners = new Vector3[4];

        for (int i = 0; i < 4; ++i)
        {
            localConners[i] = mTrans.InverseTransformPoint(conners[i]);
        }

        Vector3 minCorner = localConners[0];
        Vector3 maxCorner = localConners[3];
        if (this.direction == DirectionType.Horizontal )
        {
            if (minCorner.x < 0)
            {
                maxCorner.x -= minCorner.x;
                minCorner.x = 0;

            }
        }
        else if(this.direction == DirectionType.Vertical){
            if (minCorner.y > 0)
            {
                maxCorner.y -= minCorner.y;
                minCorner.y = 0;
            }
        }
    
        //检查尾部空洞
        bool needReSort = false;
        if (CheckCapHole(minCorner, maxCorner))
        {
        }

        int needCreateToFront = 0;
        int needCreateToBack = 0;

        //检查头尾
        if (CheckFrontBack(minCorner, maxCorner, out needCreateToFront, out needCreateToBack))
        {
        }

        //是否需要尾部添加
        if (needCreateToBack > 0 && mChild.Count > 0)
        {
            var lastSr = mChild[mChild.Count - 1];
            Vector2 lastPos = Vector2.zero;
            if(this.direction == DirectionType.Horizontal){
                lastPos = new Vector2(lastSr.startPos.x + lastSr.maxWidth  , lastSr.startPos.y);
            }else{
                lastPos = new Vector2(lastSr.startPos.x, lastSr.startPos.y - lastSr.maxHeight);
            }

            createCellAndSetPositionToBackWithNum(lastSr.index + 1, lastPos, needCreateToBack);
        }

        //是否需要头部添加
        if (needCreateToFront > 0 && mChild.Count > 0)
        {
            var firstSr = mChild[0];
          
            Vector2 firstPos = new Vector2(firstSr.startPos.x, firstSr.startPos.y);

            createCellAndSetPositionToFrontWithNum(firstSr.index - 1, firstPos, needCreateToFront);
            needReSort = true;
        }

        clearTmpUnuse();

        // 排序，用于循环使用
        if (needReSort)
        {
            mChild.Sort(Comparison);
        }

    }

    private static int Comparison(UTableCell a, UTableCell b)
    {
        if (a.index < b.index)
        {
            return -1;
        }
        if (a.index > b.index)
        {
            return 1;
        }
        return 0;
    }

     /// <summary>
    /// Checks the cap hole.
    /// </summary>
    /// <returns><c>true</c>, if cap hole was checked, <c>false</c> otherwise.</returns>
    /// <param name="min">Minimum.</param>
    /// <param name="max">Max.</param>
    private bool CheckCapHole(Vector3 min,Vector3 max){
        
        bool needReSort = false;

        int all = 0;
        if(this.getNumberOfCells != null){
            all = this.getNumberOfCells();
        }
        Vector2 nextStartPos =Vector2.zero;
        int startIndex = -1;
        if (mChild.Count > 0)
        {
            int nextRowCol = -1;

            //计算尾部插入
            UTableCell lastSr = mChild[mChild.Count - 1];
            nextRowCol = lastSr.rowCol;
            if((lastSr.index + 1) % this.ConstraintCount != 0){

                Vector2 startPos = lastSr.startPos;
                //需要补齐的数量
                int supplement = this.ConstraintCount - (lastSr.index % this.ConstraintCount + 1) ;

                if(lastSr.index + supplement >= all){
                    supplement = all - lastSr.index - 1;
                }

                if(supplement > 0){
                    for(int i = 0;i < supplement ;i++){
                        int realIndex = lastSr.index + i + 1;
                        Vector2 cellSize = this.getRealCellSize(realIndex);
                        var cell = this.getNewCell(realIndex, cellSize);
                        cell.index = realIndex;
                        mChild.Add(cell);
                        needReSort = true;
                    }

                    float maxWidth = 0, maxHeight = 0;
                    this.getRowColData(nextRowCol, all, out maxWidth, out maxHeight);

                    float deltaX = this.directionDeltaSizeX / 2f, deltaY = - this.directionDeltaSizeY / 2f;
                    
                    for(int i = mChild.Count - ((mChild.Count - 1)% this.ConstraintCount + 1); i < mChild.Count;i++){
                        UTableCell cell = mChild[i];
                        int realIndex = cell.index;
                        int rowcol = 0;
                        int otherRowCol = 0;
                        //方向设置

                        //根据方向计算不同得二维row和col
                        if(this.direction == DirectionType.Horizontal){
                            rowcol = realIndex / this.ConstraintCount;
                            otherRowCol = realIndex % this.ConstraintCount;

                        }else if(this.direction == DirectionType.Vertical){
                            rowcol = realIndex % this.ConstraintCount ;
                            otherRowCol = realIndex / this.ConstraintCount;
                        }

                        Vector2 cellsize = this.getRealCellSize(realIndex);
                        Vector2 customPos = this.getCustomePos(cellsize, realIndex);

                        if(this.direction == DirectionType.Horizontal){
                            if(alignment == Alignment.Center){
                                cell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x - cellsize.x / 2 + maxWidth / 2, startPos.y + deltaY + customPos.y );
                            }else if(alignment == Alignment.LeftTop){
                                cell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y);
                            }else if(alignment == Alignment.RightBottom ){
                                cell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x - cellsize.x + maxWidth,startPos.y + deltaY + customPos.y);
                            }
                            
                        }else if(this.direction == DirectionType.Vertical){
                            if(alignment == Alignment.Center){
                                cell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y + cellsize.y / 2 - maxHeight / 2 );
                            }else if(alignment == Alignment.LeftTop){
                                cell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y);
                            }else if(alignment == Alignment.RightBottom ){
                                cell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y + cellsize.y - maxHeight);
                            }
                        }
                        cell.startPos = startPos;
                        cell.maxWidth = maxWidth;
                        cell.maxHeight = maxHeight;
                        cell.index = realIndex;
                        cell.row = rowcol;
                        cell.col = otherRowCol;
                        cell.rowCol = this.direction == DirectionType.Horizontal ? rowcol : otherRowCol;


                        if(this.direction == DirectionType.Horizontal){
                            deltaY -= cellsize.y;
                        }else if(this.direction == DirectionType.Vertical){
                            deltaX += cellsize.x;
                        }
                    }
                }
            }

            lastSr = mChild[mChild.Count - 1];
            startIndex = lastSr.index + 1;
            if(this.direction == DirectionType.Horizontal){
                nextStartPos = new Vector2(lastSr.startPos.x + lastSr.maxWidth  , lastSr.startPos.y);
            }else if(this.direction == DirectionType.Vertical){
                nextStartPos = new Vector2(lastSr.startPos.x, lastSr.startPos.y - lastSr.maxHeight);
            }
            
        }

        bool resetAll = false;
        if (mChild.Count > 0)
        {
            UTableCell lastSr = mChild[mChild.Count - 1];
            UTableCell firstSr = mChild[0];

            if(this.direction == DirectionType.Horizontal){
                Vector2 lastPos = new Vector2(lastSr.startPos.x + lastSr.maxWidth, lastSr.startPos.y);
                Vector2 firstPos = firstSr.startPos;

                if (lastPos.x < min.x)
                {
                    resetAll = true;
                }

                if (firstPos.x > min.x)
                {
                    resetAll = true;
                }
            }else if(this.direction == DirectionType.Vertical){
                Vector2 lastPos = new Vector2(lastSr.startPos.x, lastSr.startPos.y - lastSr.maxHeight);
                Vector2 firstPos = firstSr.startPos;

                if (lastPos.y > min.y)
                {
                    resetAll = true;
                }

                if (firstPos.y < min.y)
                {
                    resetAll = true;
                }
            }

            
        }

        if (mChild.Count == 0 || resetAll)
        {
            for (int i = mChild.Count - 1; i >= 0; i--)
            {
                var sr = mChild[i];
                mChild.RemoveAt(i);
                addToTmpUnuse(sr);
                needReSort = true;
            }


            int rigthIndex = 0;
            
            this.getPositionIndex(min, out rigthIndex, out nextStartPos);

            startIndex = rigthIndex * this.ConstraintCount ;
        }

        if(this.createCellAndSetPositionWithMaxPosition(startIndex,nextStartPos,all,max)){
            needReSort = true;
        }

        return needReSort;
    }

    /// <summary>
    /// Creates the cell and set position with max position.
    /// </summary>
    /// <param name="startIndex">Start index.</param>
    /// <param name="startPos">Start position.</param>
    /// <param name="cellNum">Cell number.</param>
    /// <param name="max">Max.</param>
    private bool createCellAndSetPositionWithMaxPosition(int startIndex,Vector2 startPos,int cellNum,Vector3 max){
        bool needReSort = false;
        if(startIndex < 0){
            return needReSort;
        }

        float maxWidth = 0,maxHeight =0;

        float deltaX = this.directionDeltaSizeX / 2f, deltaY = - this.directionDeltaSizeY / 2f;
        Vector2 maxStartPos = Vector2.zero;
        for (int i = startIndex; i < cellNum; i++)
        {
            int realIndex = i;
            int rowcol = 0;
            int otherRowCol = 0;
            //方向设置

            //根据方向计算不同得二维row和col
            if(this.direction == DirectionType.Horizontal){
                rowcol = realIndex / this.ConstraintCount;
                otherRowCol = realIndex % this.ConstraintCount;
                if(otherRowCol == 0){
                    startPos.x += maxWidth;
                    deltaX = this.directionDeltaSizeX / 2f;
                    deltaY = - this.directionDeltaSizeY / 2;
                    if(startPos.x >= max.x){
                        break;
                    }

                    this.getRowColData(rowcol, cellNum, out maxWidth, out maxHeight);
                    maxStartPos = new Vector2( startPos.x , startPos.y);
                }

            }else if(this.direction == DirectionType.Vertical){
                rowcol = realIndex % this.ConstraintCount;
                otherRowCol = realIndex / this.ConstraintCount;
                if(rowcol == 0){
                    startPos.y -=  maxHeight;
                    deltaX = this.directionDeltaSizeX / 2f;
                    deltaY = - this.directionDeltaSizeY / 2;
                    if(startPos.y <= max.y){
                        break;
                    }

                    this.getRowColData(otherRowCol, cellNum, out maxWidth, out maxHeight);
                    maxStartPos = new Vector2( startPos.x , startPos.y);
                }
            }
            
            Vector2 cellSize = this.getRealCellSize(realIndex);

            UTableCell mobileCell = this.getNewCell(realIndex, cellSize);
            mobileCell.index = realIndex;

            this.mChild.Add(mobileCell);

            needReSort = true;

            Vector2 customPos = this.getCustomePos(cellSize, realIndex);

            if(this.direction == DirectionType.Horizontal){
                if(alignment == Alignment.Center){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x - cellSize.x / 2 + maxWidth / 2, startPos.y + deltaY + customPos.y );
                }else if(alignment == Alignment.LeftTop){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y);
                }else if(alignment == Alignment.RightBottom ){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x - cellSize.x + maxWidth,startPos.y + deltaY + customPos.y);
                }
                
            }else if(this.direction == DirectionType.Vertical){
                if(alignment == Alignment.Center){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y + cellSize.y / 2 - maxHeight / 2 );
                }else if(alignment == Alignment.LeftTop){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y);
                }else if(alignment == Alignment.RightBottom ){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y + cellSize.y - maxHeight);
                }
            }

            mobileCell.startPos = maxStartPos;
            mobileCell.maxWidth = maxWidth;
            mobileCell.maxHeight = maxHeight;
            mobileCell.index = i;
            mobileCell.row = rowcol;
            mobileCell.col = otherRowCol;
            mobileCell.rowCol = this.direction == DirectionType.Horizontal ? rowcol : otherRowCol;

            if(this.direction == DirectionType.Horizontal){
                deltaY -= cellSize.y;
            }else if(this.direction == DirectionType.Vertical){
                deltaX += cellSize.x;
            }
        }


        return needReSort;
    }

    /// <summary>
    /// Creates the cell and set position to back with number.
    /// </summary>
    /// <param name="startIndex">Start index.</param>
    /// <param name="startPos">Start position.</param>
    /// <param name="num">Number.</param>
	private void createCellAndSetPositionToBackWithNum(int startIndex, Vector2 startPos, int num)
    {
        int endIndex = startIndex + num * this.ConstraintCount;
        int all = 0;

        if (this.getNumberOfCells != null)
        {
            all = this.getNumberOfCells();
        }

        endIndex = (endIndex >= all) ? all : endIndex;

        float maxWidth = 0, maxHeight = 0;

        float deltaX = this.directionDeltaSizeX / 2f, deltaY = - this.directionDeltaSizeY / 2f;
        Vector2 maxStartPos = Vector2.zero;
        for (int i = startIndex; i < endIndex; i++)
        {
            int realIndex = i;
            int rowcol = 0;
            int otherRowCol = 0;
            //方向设置

            //根据方向计算不同得二维row和col
            if(this.direction == DirectionType.Horizontal){
                rowcol = realIndex / this.ConstraintCount;
                otherRowCol = realIndex % this.ConstraintCount;
                if(otherRowCol == 0){
                    startPos.x += maxWidth;
                    deltaX = this.directionDeltaSizeX / 2f;
                    deltaY = - this.directionDeltaSizeY / 2;
                    this.getRowColData(rowcol, endIndex, out maxWidth, out maxHeight);
                    maxStartPos = new Vector2( startPos.x , startPos.y);
                }

            }else if(this.direction == DirectionType.Vertical){
                rowcol = realIndex % this.ConstraintCount;
                otherRowCol = realIndex / this.ConstraintCount;
                if(rowcol == 0){
                    startPos.y -=  maxHeight;
                    deltaX = this.directionDeltaSizeX / 2f;
                    deltaY = - this.directionDeltaSizeY / 2;
                    this.getRowColData(otherRowCol, endIndex, out maxWidth, out maxHeight);
                    maxStartPos = new Vector2( startPos.x , startPos.y);
                }
            }

            Vector2 cellSize = this.getRealCellSize(realIndex);

            UTableCell mobileCell = this.getNewCell(realIndex, cellSize);
            mobileCell.index = realIndex;
            this.mChild.Add(mobileCell);

            Vector2 customPos = this.getCustomePos(cellSize, realIndex);

            if(this.direction == DirectionType.Horizontal){
                if(alignment == Alignment.Center){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x - cellSize.x / 2 + maxWidth / 2, startPos.y + deltaY + customPos.y );
                }else if(alignment == Alignment.LeftTop){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y);
                }else if(alignment == Alignment.RightBottom ){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x - cellSize.x + maxWidth,startPos.y + deltaY + customPos.y);
                }
                
            }else if(this.direction == DirectionType.Vertical){
                if(alignment == Alignment.Center){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y + cellSize.y / 2 - maxHeight / 2 );
                }else if(alignment == Alignment.LeftTop){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y);
                }else if(alignment == Alignment.RightBottom ){
                    mobileCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y + cellSize.y - maxHeight);
                }
            }

            mobileCell.startPos = maxStartPos;
            mobileCell.maxWidth = maxWidth;
            mobileCell.maxHeight = maxHeight;
            mobileCell.index = realIndex;
            mobileCell.row = rowcol;
            mobileCell.col = otherRowCol;
            mobileCell.rowCol = this.direction == DirectionType.Horizontal ? rowcol : otherRowCol;

            if(this.direction == DirectionType.Horizontal){
                deltaY -= cellSize.y;
            }else if(this.direction == DirectionType.Vertical){
                deltaX += cellSize.x;
            }
        }


    }

    /// <summary>
    /// Creates the cell and set position to front by number.
    /// </summary>
    /// <param name="startIndex">Start index.</param>
    /// <param name="startPos">Start position.</param>
    /// <param name="num">Number.</param>
	private void createCellAndSetPositionToFrontWithNum(int startIndex, Vector2 startPos, int num)
    {
        int endIndex = startIndex - num * this.ConstraintCount;
        endIndex = (endIndex < 0) ? -1 : endIndex;

        float maxWidth = 0, maxHeight = 0;

        float deltaX = this.directionDeltaSizeX / 2f, deltaY = - this.directionDeltaSizeY / 2f;
        Vector2 maxStartPos = Vector2.zero;
        for (int i = startIndex; i > endIndex; i--)
        {
            int realIndex = i - i % this.ConstraintCount + (this.ConstraintCount - 1 - i % this.ConstraintCount) ;
            int rowcol = 0;
            int otherRowCol = 0;
            //方向设置

            //根据方向计算不同得二维row和col
            if(this.direction == DirectionType.Horizontal){
                rowcol = realIndex / this.ConstraintCount;
                otherRowCol = realIndex % this.ConstraintCount;
                if(otherRowCol == 0){
                    startPos.x -= maxWidth;
                    deltaX = this.directionDeltaSizeX / 2f;
                    deltaY = - this.directionDeltaSizeY / 2;
                    this.getRowColData(rowcol, startIndex + 1, out maxWidth, out maxHeight);
                    maxStartPos = new Vector2( startPos.x - maxWidth , startPos.y);
                }

            }else if(this.direction == DirectionType.Vertical){
                rowcol = realIndex % this.ConstraintCount ;
                otherRowCol = realIndex / this.ConstraintCount;
                if(rowcol == 0){
                    startPos.y +=  maxHeight;
                    deltaX = this.directionDeltaSizeX / 2f;
                    deltaY = - this.directionDeltaSizeY / 2;
                    this.getRowColData(otherRowCol, startIndex + 1, out maxWidth, out maxHeight);
                    maxStartPos = new Vector2( startPos.x , startPos.y + maxHeight);
                }
            }
            Vector2 cellSize = this.getRealCellSize(realIndex);

            UTableCell newCell = this.getNewCell(realIndex, cellSize);
            newCell.index = realIndex;

            this.mChild.Add(newCell);

            Vector2 customPos = this.getCustomePos(cellSize, realIndex);

            if(this.direction == DirectionType.Horizontal){
                if(alignment == Alignment.Center){
                    newCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x - cellSize.x / 2 - maxWidth / 2, startPos.y + deltaY + customPos.y );
                }else if(alignment == Alignment.LeftTop){
                    newCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x - maxWidth,startPos.y + deltaY + customPos.y);
                }else if(alignment == Alignment.RightBottom ){
                    newCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x - cellSize.x,startPos.y + deltaY + customPos.y);
                }
                
            }else if(this.direction == DirectionType.Vertical){
                if(alignment == Alignment.Center){
                    newCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y + cellSize.y / 2 + maxHeight / 2 );
                }else if(alignment == Alignment.LeftTop){
                    newCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y + maxHeight);
                }else if(alignment == Alignment.RightBottom ){
                    newCell.rectTrans.anchoredPosition = new Vector2(startPos.x + deltaX + customPos.x,startPos.y + deltaY + customPos.y + cellSize.y);
                }
            }

            newCell.startPos = maxStartPos;
            newCell.maxWidth = maxWidth;
            newCell.maxHeight = maxHeight;
            newCell.index = realIndex;
            newCell.row = rowcol;
            newCell.col = otherRowCol;
            newCell.rowCol = this.direction == DirectionType.Horizontal ? rowcol : otherRowCol;

            if(this.direction == DirectionType.Horizontal){
                deltaY -= cellSize.y;
            }else if(this.direction == DirectionType.Vertical){
                deltaX += cellSize.x;
            }
            
        }


    }

    /// <summary>
    /// 检查头、尾 添加或回收cell
    /// </summary>
    /// <returns><c>true</c>, if front back was checked, <c>false</c> otherwise.</returns>
    /// <param name="min">Minimum.</param>
    /// <param name="max">Max.</param>
    /// <param name="needCreateToFront">Need create to front.</param>
    /// <param name="needCreateToBack">Need create to back.</param>
	private bool CheckFrontBack(Vector3 min, Vector3 max, out int needCreateToFront, out int needCreateToBack)
    {
        
        bool needReSort = false;

        int childFirstRowCol = -1;
        int childLastRowCol = -1;

        for(int i = 0;i < this.mChild.Count;i++){

            UTableCell cell = this.mChild[i];
            if(this.direction == DirectionType.Horizontal){
                if (cell.startPos.x <= min.x)
                {

                    if (i == 0)
                    {
                        childFirstRowCol = cell.rowCol;
                    }
                    childLastRowCol = cell.rowCol;
                }
                else
                {
                    break;
                }
            }else if(this.direction == DirectionType.Vertical){
                if (cell.startPos.y >= min.y)
                {

                    if (i == 0)
                    {
                        childFirstRowCol = cell.rowCol;
                    }
                    childLastRowCol = cell.rowCol;
                }
                else
                {
                    break;
                }
            }
        }

        int newChildFirst = -1;
        int newChildLast = -1;

        for (int i = mChild.Count - 1; i >= 0; i--)
        {
            var cell = mChild[i];
            //从右边开始
            if(this.direction == DirectionType.Horizontal){
                if (cell.startPos.x + cell.maxWidth >= max.x)
                {

                    if (i == mChild.Count - 1)
                    {
                        newChildFirst = cell.rowCol;
                    }
                    newChildLast = cell.rowCol;
                }
                else
                {
                    break;
                }
            }else if(this.direction == DirectionType.Vertical){
                if (cell.startPos.y - cell.maxHeight <= max.y)
                {

                    if (i == mChild.Count - 1)
                    {
                        newChildFirst = cell.col;
                    }
                    newChildLast = cell.col;
                }
                else
                {
                    break;
                }
            }

        }
       
        needCreateToFront = this.cachNum;
        if ((this.getNumberOfCells != null) && mChild.Count > 0)
        {
            int allCount = this.getNumberOfCells();
            int allRow = (int)System.Math.Ceiling((double)(allCount * 1f / this.ConstraintCount));

            if (newChildLast == allRow - 1)
            {
                needCreateToFront = this.cachNum * 2;
            }
        }

        if ( childFirstRowCol >= 0)
        {
            needCreateToFront -= (childLastRowCol - childFirstRowCol);
        }

        if (needCreateToFront < 0)
        {
            var needRowCol = childFirstRowCol - needCreateToFront;

            for (int i = mChild.Count - 1; i >= 0; i--)
            {
                var cell = mChild[i];
                if (cell.rowCol < needRowCol)
                {
                    mChild.RemoveAt(i);
                    addToTmpUnuse(cell);
                    needReSort = true;
                }
            }

            needCreateToFront = 0;
        }
        else if (needCreateToFront > 0 && childFirstRowCol < 0)
        {
            childFirstRowCol = 0; 
            if (mChild.Count > 0)
            {
                childFirstRowCol = mChild[0].rowCol;
            }
        }

        needCreateToBack = 0;
        if (newChildFirst >= 0)
        {
            needCreateToBack = this.cachNum;
            if (childLastRowCol == 0)
            {
                needCreateToBack = this.cachNum * 2;
            }

            needCreateToBack -= (newChildFirst - newChildLast);

            if (needCreateToBack < 0)
            {
                var needRowCol = newChildFirst + needCreateToBack;
                for (int i = mChild.Count - 1; i >= 0; i--)
                {
                    var cell = mChild[i];
                    if (cell.rowCol > needRowCol)
                    {
                        mChild.RemoveAt(i);
                        addToTmpUnuse(cell);
                        needReSort = true;
                    }
                }

                needCreateToBack = 0;
            }
            else if (needCreateToBack > 0)
            {
                if ((this.getNumberOfCells != null) && mChild.Count > 0)
                {
                }
                else
                {
                    needCreateToBack = 0;
                }

            }
        }

        return needReSort;
    }

    /// <summary>
    /// 更新容器大小
    /// </summary>
    private void UpdateRectsize()
    {

        if ((this.mRTrans != null) && (this.getNumberOfCells != null))
        {
            int rowCount = this.getNumberOfCells();
            //手动计算
            var newSize = this.getTotalSize(rowCount);
            
            if(this.direction == DirectionType.Vertical){
                newSize.x = this.mRTrans.rect.width;
            }else{
                newSize.y = this.mRTrans.rect.height;
            }

            //changerect
            this.changeRectTransformSize(this.mRTrans, newSize);
        }
    }

    private void addToUnuse(UTableCell rect){
        ((Component)rect).gameObject.SetActive(false);
        unUseList.Add(rect);
    }

    

    /// <summary>
    /// Gets the new cell.
    /// </summary>
    /// <returns>The new cell.</returns>
    /// <param name="realIndex">Real index.</param>
    /// <param name="cellSize">Cell size.</param>
	private UTableCell getNewCell(int realIndex, Vector2 cellSize)
    {
        UTableCell cell = null;
      
        if (tmpUnUseList.Count > 0 || unUseList.Count > 0)
        {
            if (tmpUnUseList.Count > 0)
            {
                cell = tmpUnUseList[tmpUnUseList.Count - 1];
                tmpUnUseList.RemoveAt(tmpUnUseList.Count - 1);
            }
            else
            {
                cell = unUseList[unUseList.Count - 1];
                ((Component)cell).gameObject.SetActive(true);
                unUseList.RemoveAt(unUseList.Count - 1);
            }

        }

        if (this.onUpdateItem != null)
        {
            if (cell != null)
            {

                this.onUpdateItem(((Component)cell).gameObject, realIndex, cellSize);
              
            }
            else
            {
                var newItem = onUpdateItem(null, realIndex, cellSize);
                newItem.transform.SetParent(this.mTrans, false);
                cell = getTableCell(newItem);
            }
        }

        return cell;
    }

    private void addToTmpUnuse(UTableCell rect)
    {
        tmpUnUseList.Add(rect);
    }



    private void clearTmpUnuse()
    {
        foreach (UTableCell cell in tmpUnUseList)
        {
            addToUnuse(cell);
        }
        tmpUnUseList.Clear();
    }

    /// <summary>
    /// Determines whether this instance is set delegate.
    /// </summary>
    /// <returns><c>true</c> if this instance is set delegate; otherwise, <c>false</c>.</returns>
	private bool isSetDelegate(){
        if(this.getNumberOfCells == null){
            #if UNITY_EDITOR
                Debug.LogWarning("getNumberOfCells == null error");
            #endif
            return false;
        }
        if(this.onUpdateItem == null){
            #if UNITY_EDITOR
                Debug.LogWarning("onUpdateItem == null error");
            #endif
            return false;
        }
        if(!this.ConstantCellSize && this.getCellSize == null){
            #if UNITY_EDITOR
                Debug.LogWarning("getCellSize == null error when constantSize is false");
            #endif
            return false;
        }
        return true;
    }

    

     //修改长宽，其它组件容器都会限制大小，只能直接修改rect
    private void changeRectTransformSize(RectTransform trans,Vector2 newSize){
        Vector2 rt = trans.rect.size;
        Vector2 deltaSize = newSize - rt;
        trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
        trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
    }


    #endregion
    #region 接口
    public delegate int GetNumberOfCells();

    public delegate Vector2 GetCellSize(int realIndex);
    
    public delegate GameObject OnUpdateItem(GameObject item, int realIndex, Vector2 cellSize);

    public delegate Vector3 GetCustomCellPosition(int realIndex,Vector2 cellSize);

    #endregion

    public void OnClear(GameObject obj)
    {
        this.clear();
    }
}
