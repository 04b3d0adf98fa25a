-- 示例数据：两个区域及其学校，各类商店、商品与广告
INSERT INTO Area VALUES (1, '东区'), (2, '西区');
INSERT INTO School VALUES (1, 1, '东方大学'), (2, 1, '东湖学院'), (3, 2, '西山大学'), (4, 2, '西林学院');
INSERT INTO ShopType VALUES (1, 'shop'), (2, 'market'), (3, 'medium'), (4, 'life'), (5, 'hotel');
INSERT INTO Shop VALUES
  (1, 1, '快乐餐厅', 1, '家常小炒，准时送达', '东方大学北门', '13800000001', '~/Images/blank.png', '本周全场九折'),
  (2, 2, '好又多超市', 1, '零食饮料日用品', '东湖学院南门', '13800000002', '~/Images/blank.png', '满30元送货'),
  (3, 3, '东区打印店', 1, '打印复印装订', '东方大学图书馆', '13800000003', '~/Images/blank.png', '论文装订八折'),
  (4, 4, '洁净洗衣坊', 1, '洗衣干洗', '东方大学三食堂', '13800000004', '~/Images/blank.png', '两件起收'),
  (5, 5, '西山宾馆', 1, '干净舒适，步行五分钟', '西山大学东门', '13800000005', '~/Images/blank.png', '周末有房'),
  (6, 1, '西山小吃', 1, '煎饼凉皮', '西山大学西门', '13800000006', '~/Images/blank.png', '新店开张'),
  (7, 1, '歇业饭馆', 0, '暂停营业', '东方大学东门', '13800000007', '~/Images/blank.png', '暂停营业');
INSERT INTO ShopSchool VALUES (1, 1), (1, 2), (2, 1), (3, 1), (4, 1), (4, 3), (5, 3), (5, 4), (6, 3), (6, 4), (7, 1);
INSERT INTO Item VALUES
  (1, 1, '宫保鸡丁', '~/Images/blank.png', 15, 12, '花生鸡丁，微辣', 1, 1),
  (2, 1, '鱼香肉丝', '~/Images/blank.png', 14, 11, '酸甜微辣', 1, 1),
  (3, 1, '番茄炒蛋', '~/Images/blank.png', 10, 8, '家常菜', 1, 0),
  (4, 1, '米饭', '~/Images/blank.png', 2, 1.5, '东北大米', 1, 0),
  (5, 1, '红烧肉', '~/Images/blank.png', 20, 18, '今日售罄', 0, 1),
  (6, 2, '矿泉水', '~/Images/blank.png', 2, 1.5, '550毫升', 1, 1),
  (7, 2, '方便面', '~/Images/blank.png', 5, 4, '红烧牛肉味', 1, 0),
  (8, 3, '黑白打印', '~/Images/blank.png', 0.5, 0.3, '每页', 1, 0),
  (9, 4, '洗衬衫', '~/Images/blank.png', 8, 6, '每件', 1, 0),
  (10, 5, '标准间', '~/Images/blank.png', 180, 150, '两张单人床', 1, 0),
  (11, 5, '大床房', '~/Images/blank.png', 200, 168, '一张双人床', 1, 0),
  (12, 6, '煎饼果子', '~/Images/blank.png', 6, 5, '加蛋加肠', 1, 1);
INSERT INTO Advertisement (ShopId, Image, Priority) VALUES
  (1, '~/Images/blank.png?ad=1', 1), (1, '~/Images/blank.png?ad=2', 2), (1, '~/Images/blank.png?ad=3', 6),
  (2, '~/Images/blank.png?ad=4', 1), (3, '~/Images/blank.png?ad=5', 1), (4, '~/Images/blank.png?ad=6', 1),
  (5, '~/Images/blank.png?ad=7', 1), (6, '~/Images/blank.png?ad=8', 3);
