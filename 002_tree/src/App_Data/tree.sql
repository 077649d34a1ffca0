-- 分类表：oneid 自动编号，twoid 为父分类的 oneid（0 为顶层），name 为分类名
CREATE TABLE tree (
	oneid INTEGER PRIMARY KEY AUTOINCREMENT,
	twoid INTEGER NOT NULL DEFAULT 0,
	name TEXT NOT NULL
);
